using System.Collections.Generic;

namespace Rulebooks.Logic
{
    /// <summary>
    /// A topic of a rulebook: a title key and its sections in reading order.
    /// </summary>
    public class Topic
    {
        public string TitleId { get; private set; }
        public string Title { get { return TopicSection.Localize(TitleId); } }
        public List<TopicSection> SubTopics { get; private set; }

        public Topic(string titleId)
        {
            TitleId = titleId;
            SubTopics = new List<TopicSection>();
        }
    }
}
