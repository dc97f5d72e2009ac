/*
 * Kinds of drop target: hand slot, labyrinth, discard, prophecy, or None.
 */
namespace Game
{
    public enum DropZoneType
    {
        None,
        HandSlot,
        Labyrinth,
        Discard,
        Prophecy
    }
}
