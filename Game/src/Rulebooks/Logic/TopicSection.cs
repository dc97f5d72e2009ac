using Localization;

namespace Rulebooks.Logic
{
    /// <summary>
    /// A section of a topic: an optional subtitle, an optional description and an optional image,
    /// or a prefab shown instead of text (its name is kept as the image path). Subtitle and
    /// description are localization keys; a null or empty key shows nothing.
    /// </summary>
    public class TopicSection
    {
        public string TitleId { get; private set; }
        public string DescriptionId { get; private set; }
        public string ImagePath { get; private set; }
        public bool IsPrefab { get; private set; }

        public string Title { get { return Localize(TitleId); } }
        public string Description { get { return Localize(DescriptionId); } }

        public TopicSection(string subtitleId, string descriptionId, string imagePath = null, bool isPrefab = false)
        {
            TitleId = subtitleId;
            DescriptionId = descriptionId;
            ImagePath = imagePath;
            IsPrefab = isPrefab;
        }

        public bool HasTitle()
        {
            return !string.IsNullOrEmpty(TitleId);
        }

        public bool hasImage()
        {
            return !string.IsNullOrEmpty(ImagePath);
        }

        /// <summary>
        /// An image with no description.
        /// </summary>
        public bool IsImageOnly()
        {
            return string.IsNullOrEmpty(DescriptionId) && hasImage();
        }

        /// <summary>
        /// The text of a key in the current language; empty for a null or empty key.
        /// </summary>
        internal static string Localize(string id)
        {
            return string.IsNullOrEmpty(id) ? string.Empty : LocalizationManager.Instance.GetString(id);
        }
    }
}
