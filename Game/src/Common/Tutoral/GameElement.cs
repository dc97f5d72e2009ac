/*
 * Board and interface elements that can be singled out, with None first as default.
 */
namespace Common.Tutoral
{
    public enum GameElement
    {
        None,

        DiscardPile,
        DiscardPileClick,
        Labyrinth,
        Prophecy,
        NightmareComponents,
        UnlockChoiceDoor,
        DiscardBackArrow
    }
}
