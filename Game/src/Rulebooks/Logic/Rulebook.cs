using System.Collections.Generic;

namespace Rulebooks.Logic
{
    /// <summary>
    /// One rulebook (base game or an expansion). It keeps the localization key of its name and
    /// shows the text of the current language.
    /// </summary>
    public class Rulebook
    {
        public string NameId { get; private set; }
        public string Name { get { return TopicSection.Localize(NameId); } }
        public List<Topic> Topics { get; set; }

        public Rulebook(string nameId)
        {
            NameId = nameId;
            Topics = new List<Topic>();
        }
    }
}
