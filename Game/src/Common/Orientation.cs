/*
 * Screen orientations: portrait, landscape, or Unknown as a third value.
 */
namespace Common
{
    public enum Orientation
    {
        Portrait,
        Landscape,
        Unknown
    }
}
