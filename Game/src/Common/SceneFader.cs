/*
 * Fades a full-screen Image between transparent and black over one second, using a coroutine that
 * lerps the color each frame. Show and Hide jump straight to the end states. After a fade out the
 * object stays active and black; after a fade in it is deactivated. Awake must cache the Image
 * before any call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    public class SceneFader : MonoBehaviour
    {
        private const float FADING_TIME = 1.0f;
        /// <summary>
        /// Written only when a Fade coroutine finishes: true after fading out, false after fading
        /// in. Starting a fade leaves it unchanged.
        /// </summary>
        public bool IsDoneFadingOut;
        private Image m_background;

        private void Awake()
        {
            m_background = GetComponent<Image>();
        }

        public void Show()
        {
            m_background.color = Color.black;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            m_background.color = Color.clear;
            gameObject.SetActive(false);
        }

        public void FadeIn()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            StartCoroutine(Fade(Color.black, Color.clear, false));
        }

        public void FadeOut()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            StartCoroutine(Fade(Color.clear, Color.black, true));
        }

        private IEnumerator Fade(Color startColor, Color endColor, bool fadeOut)
        {
            gameObject.SetActive(true);

            // Store the time
            float startTime = Time.time;

            // Iterate while time is less than the fade time
            while (Time.time - startTime <= FADING_TIME)
            {
                // Fraction of the fade elapsed: 0.25 s in gives 0.25. Clear and black differ only
                // in alpha, so a fade out at that point shows alpha 0.25.
                float timeValue = (Time.time - startTime) / FADING_TIME;

                // Update fader color
                m_background.color = Color.Lerp(startColor, endColor, timeValue);

                // Return and continue
                yield return null;
            }

            // Keep the fader active only after fading out
            IsDoneFadingOut = fadeOut;
            gameObject.SetActive(fadeOut);
        }
    }
}
