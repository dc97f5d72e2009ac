using System.Collections;
using UnityEngine;
using Localization;
using ResourceManagement;
using UnityEngine.UI;

namespace Common.Menu
{
    /// <summary>
    /// Base of the main menu and the in-game menu: menu texts, the dark background and the
    /// confirmation windows shown over the menu, and the Glyphs unlock that comes with signing in.
    /// </summary>
    public abstract class MenuController : MonoBehaviour
    {
        protected const float WINDOW_ANIMATION_TIME = 0.3f;
        protected const float DARK_BACKGROUND_ALPHA = 0.5f;

        [SerializeField] protected Transform m_UIMenuPanel;
        [SerializeField] protected Transform m_panelParent;

        protected Transform m_uiMenuWindow;
        protected Transform m_confirmationWindow;
        protected Transform m_darkBackground;

        /// <summary>
        /// True while ShowWindow runs; the choice handlers ignore clicks until it is false again.
        /// </summary>
        protected bool m_isConfirmWindowAnimating;

        public virtual void Start()
        {
            if (PlayRealAPIManager.Instance != null)
            {
                PlayRealAPIManager.Instance.OnAuthenticatedCallback += UnlockGlyphs;
            }

            // A sign-in made before this menu existed unlocks Glyphs as well.
            UnlockGlyphs();
        }

        public virtual void Update()
        {
        }

        protected virtual void OnDestroy()
        {
            if (PlayRealAPIManager.Instance != null)
            {
                PlayRealAPIManager.Instance.OnAuthenticatedCallback -= UnlockGlyphs;
            }
        }

        /// <summary>
        /// Answer of the "a loss will be recorded" confirmation window; each menu handles it.
        /// </summary>
        protected virtual void OnTakeLossWarningChoice(bool confirmTakeLoss, bool isGlyphGame, bool isCrossroadsGame, bool isIntersectionGame, bool isOniverseGame, bool isScoreAttack)
        {
        }

        /// <summary>
        /// Glyphs is free with an account: it is unlocked only while the player is signed in to
        /// the publisher's account, and only once.
        /// </summary>
        protected virtual void UnlockGlyphs()
        {
            if (PlayRealAPIManager.Instance == null || !PlayRealAPIManager.Instance.Authenticated || UserPreferences.GetGlyphsUnlocked())
            {
                return;
            }

            UserPreferences.SetGlyphsUnlocked(true);

            if (PopupsController.Instance != null)
            {
                PopupsController.Instance.ShowMultipleChoicePopup(LocalizationManager.Instance.GetString("GlyphsUnlockedTitleId"),
                                                                  LocalizationManager.Instance.GetString("GlyphsUnlockedMessageId"),
                                                                  LocalizationManager.Instance.GetString("GlyphsUnlockedConfirmationButtonId"),
                                                                  EPopupQueue.Low, null, true);
            }
        }

        /// <summary>
        /// Localizes every text of the panel, inactive ones included, from its key (the object's
        /// name or text ending in "Id").
        /// </summary>
        protected void SetMenuTexts(Transform panel)
        {
            foreach (Text text in panel.GetComponentsInChildren<Text>(true))
            {
                LocalizationManager.Instance.Localize(text);
            }
        }

        /// <summary>
        /// Creates a hidden dark background stretched over the panel parent; ShowDarkBackground
        /// fades it in and out.
        /// </summary>
        public void CreateDarkBackground()
        {
            m_darkBackground = Instantiate(ResourcesManager.Instance.GetPrefabByName("DarkBackground")).transform;
            m_darkBackground.name = "DarkBackground";
            m_darkBackground.SetParent(m_panelParent, false);
            m_darkBackground.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            RectTransform rectT = m_darkBackground.GetComponent<RectTransform>();
            rectT.offsetMax = new Vector2(0, 0);
            rectT.offsetMin = new Vector2(0, 0);

            SetAlpha(m_darkBackground, 0f);
            m_darkBackground.gameObject.SetActive(false);
        }

        /// <summary>
        /// Fades the dark background to half alpha, or out; a hidden background is destroyed.
        /// </summary>
        public IEnumerator ShowDarkBackground(bool show)
        {
            Transform background = m_darkBackground;
            if (background == null)
            {
                yield break;
            }

            if (show)
            {
                background.gameObject.SetActive(true);
            }

            yield return Fade(background, show ? 0f : DARK_BACKGROUND_ALPHA, show ? DARK_BACKGROUND_ALPHA : 0f);

            if (!show)
            {
                Destroy(background.gameObject);
            }
        }

        /// <summary>
        /// Fades a window in, or out; a hidden window is destroyed, so each confirmation is a new
        /// window. m_isConfirmWindowAnimating is set for the whole animation.
        /// </summary>
        public IEnumerator ShowWindow(bool show, Transform window)
        {
            m_isConfirmWindowAnimating = true;

            if (window != null)
            {
                if (show)
                {
                    window.gameObject.SetActive(true);
                }

                yield return Fade(window, show ? 0f : 1f, show ? 1f : 0f);

                if (!show)
                {
                    window.gameObject.SetActive(false);
                    Destroy(window.gameObject);
                }
            }

            m_isConfirmWindowAnimating = false;
        }

        private IEnumerator Fade(Transform element, float startValue, float endValue)
        {
            float startTime = Time.time;
            while (Time.time - startTime <= WINDOW_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / WINDOW_ANIMATION_TIME;
                SetAlpha(element, Mathf.Lerp(startValue, endValue, timeValue));
                yield return null;
            }
            SetAlpha(element, endValue);
        }

        private void SetAlpha(Transform element, float alpha)
        {
            if (element == null)
            {
                return;
            }

            CanvasGroup canvasGroup = element.GetComponent<CanvasGroup>();
            if (canvasGroup)
            {
                canvasGroup.alpha = alpha;
            }
            else
            {
                CanvasRenderer canvasRenderer = element.GetComponent<CanvasRenderer>();
                if (canvasRenderer)
                {
                    canvasRenderer.SetAlpha(alpha);
                }
            }
        }
    }
}
