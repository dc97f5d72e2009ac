/// <summary>
/// Cuts a text to a maximum length for narrow labels, marking the cut with "...".
/// </summary>
public static class ShortenText
{
    private const string ELLIPSIS = "...";

    /// <summary>
    /// A text longer than maxLength is cut so that, with the ellipsis, it is maxLength long.
    /// </summary>
    public static string Shorten(string text, int maxLength)
    {
        if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
        {
            return text;
        }

        return text.Substring(0, System.Math.Max(0, maxLength - ELLIPSIS.Length)) + ELLIPSIS;
    }
}
