/*
 * Distinguishes click and release sounds, with None as default 0.
 */
namespace Common.Sound
{
    public enum SoundType
    {
        None,
        Click,
        Release
    }
}
