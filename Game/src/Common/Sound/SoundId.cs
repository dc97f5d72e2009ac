/*
 * Names each sound effect the game can play, from button and card sounds to door, nightmare,
 * defeat and victory sounds. None is listed first, so any SoundId field left unset holds None,
 * value 0.
 */
namespace Common.Sound
{
    public enum SoundId
    {
        None,
        ButtonLow,
        ButtonHigh,
        ButtonMoveShow,
        OptionElement,
        CardDraw,
        CardPickUp,
        DeckShuffle,
        NightmareAppear,
        RulebookPageTurn,
        DoorUnlock,
        ProphecyBackground,
        NightmareKill,
        DoorDraw,
        KeyDiscard,
        PanelMove,
        LabyrinthMove,
        CardBurn,
        NightmareBackground,
        ButtonMoveHide,
        UIMenuButtonPull,
        UIMenuButtonPush,
        NightmareDying,
        DiscardWindowOpen,
        NightmareButton,
        Defeat,
        Victory,
        CardOnDeck,
        CardSlide,
        DoorLock
    }
}
