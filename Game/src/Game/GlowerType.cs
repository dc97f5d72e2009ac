/*
 * Kinds of thing that can be made to glow. Card, listed first, is the default 0 for an unset
 * field, while Unknown is value 11.
 */
namespace Game
{
    public enum GlowerType
    {
        Card,
        Hand,
        CardSlot,
        Deck,
        Door,
        AllDoors,
        Discard,
        Labyrinth,
        Limbo,
        NightmareButton,
        NightmareCounter,
        Unknown,
        Denizen,
        DenizenHammerBird,
        DenizenMirror,
        HuntedNightmare,
        DenizenArchitectLabyrinth,
        CyclobotDiscard,
        TreasureCard,
        CardKeepRaycast,
        DenizenChromaticChaos
    }
}
