/*
 * Directions an arrow can point, plus None, listed last.
 */
namespace Common.Menu
{
    public enum ArrowDirection
    {
        Top,
        Bottom,
        Left,
        Right,
        None
    }
}
