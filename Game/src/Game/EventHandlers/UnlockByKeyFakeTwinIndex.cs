/*
 * Unlock variants with explicit values 0 to 3; None is -1, outside that range.
 */
namespace Game.EventHandlers
{
    public enum UnlockByKeyFakeTwinIndex
    {
        None = -1,
        ByKeyInHand = 0,
        ByTreasuredKey = 1,
        ByChromatisedKeyInHand = 2,
        ByChromatisedTreasuredKey = 3
    }
}
