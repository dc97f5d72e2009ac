using UnityEngine;
using UnityEngine.UI;

namespace Common.Menu
{
    /// <summary>
    /// Arrow telling that a scroll view holds more content in one direction: its image shows
    /// while the view can still scroll that way. While its panel fades in the arrow is left as
    /// it is.
    /// </summary>
    public class ScrollArrowHelper : MonoBehaviour
    {
        /// <summary>
        /// A normalized position closer than this to the end counts as the end.
        /// </summary>
        private const float END_THRESHOLD = 0.01f;

        [SerializeField] public ScrollRect m_scrollRect;
        [SerializeField] public ArrowDirection m_direction;

        private bool m_isFadingIn;
        private Image m_arrowImage;

        private void Update()
        {
            if (!m_isFadingIn)
            {
                UpdateArrow(false);
            }
        }

        public void SetIsFadingIn(bool isFadingIn)
        {
            m_isFadingIn = isFadingIn;
        }

        /// <summary>
        /// hide hides the arrow whatever the scroll position (content being replaced); otherwise
        /// the arrow shows when the view can scroll further in its direction.
        /// </summary>
        public void UpdateArrow(bool hide)
        {
            if (m_arrowImage == null)
            {
                m_arrowImage = GetComponent<Image>();
            }
            if (m_arrowImage != null)
            {
                m_arrowImage.enabled = !hide && CanScrollFurther();
            }
        }

        private bool CanScrollFurther()
        {
            if (m_scrollRect == null)
            {
                return false;
            }

            switch (m_direction)
            {
                case ArrowDirection.Top:
                    return m_scrollRect.verticalNormalizedPosition < 1f - END_THRESHOLD;
                case ArrowDirection.Bottom:
                    return m_scrollRect.verticalNormalizedPosition > END_THRESHOLD;
                case ArrowDirection.Left:
                    return m_scrollRect.horizontalNormalizedPosition > END_THRESHOLD;
                case ArrowDirection.Right:
                    return m_scrollRect.horizontalNormalizedPosition < 1f - END_THRESHOLD;
                default:
                    return false;
            }
        }
    }
}
