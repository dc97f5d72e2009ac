/*
 * Holds one statistics row as three strings: a title, an already formatted value and a trailing
 * word.
 */
namespace Statistics.Logic
{
    public class StatElement
    {
        public string Title;
        public string Value;
        public string ExtraWord;
        public StatElement(string title, string value, string extraWord)
        {
            Title = title; Value = value; ExtraWord = extraWord;
        }
    }
}
