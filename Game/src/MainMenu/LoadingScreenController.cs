/*
 * Runs the startup splash and hands over to the main menu. Awake caches the renderers of the black
 * screen's children and moves the three logos under a container chosen by orientation. Start
 * either skips straight to the menu when the application already loaded once, or starts the logo
 * coroutine (and, on iPhone, a matching launch image). The logo fades run in parallel, and the
 * first to finish fading in starts resource loading. Update polls until both loading and the logos
 * are done, then activates the menu and disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    /// <summary>
    /// Class managing the initial loading screen for Onirim
    /// </summary>
    public class LoadingScreenController : MonoBehaviour
    {
        [SerializeField]
        public GameObject m_mainMenuController;
        [SerializeField]
        public SceneFader m_blackScreen;
        [SerializeField]
        public Transform m_launchScreensParent;
        [SerializeField]
        public GameObject m_musicManager;
        [SerializeField]
        public GameObject m_clickBlockScreen;

        /// <summary>
        /// Guards LoadEverything so it starts once even though four logo coroutines reach that
        /// point.
        /// </summary>
        bool m_isResourceLoadingStarted = false;
        bool m_isLogoShowDone = false;

        Image m_launchScreen;
        CanvasRenderer m_mitetixLogoRenderer;
        CanvasRenderer m_nordadexLogoRenderer;
        CanvasRenderer m_selrolorLogoRenderer;
        CanvasRenderer m_copyrightsRenderer;

        void Awake()
        {
            Orientation orientation = DeviceInfo.Instance.Orientation;
            AmplitudeOnirim.Init();
            m_launchScreen = this.m_blackScreen.transform.GetComponent<Image>();
            // These indices must be read before the reparenting below shifts the children.
            m_mitetixLogoRenderer = this.m_blackScreen.transform.GetChild(2).GetComponent<CanvasRenderer>();
            m_nordadexLogoRenderer = this.m_blackScreen.transform.GetChild(1).GetComponent<CanvasRenderer>();
            m_selrolorLogoRenderer = this.m_blackScreen.transform.GetChild(0).GetComponent<CanvasRenderer>();
            m_copyrightsRenderer = this.m_blackScreen.transform.GetChild(3).GetComponent<CanvasRenderer>();
            // The container is child 5 in portrait and 4 in landscape, captured by reference
            // before indices shift.
            Transform parent = m_blackScreen.transform.GetChild(orientation == Orientation.Portrait ? 5 : 4).GetComponent<Transform>();
            // Each move removes child 0, so the next child slides into index 0: old children 0, 1
            // and 2 (the three logos) all end up in the container.
            for (int i = 0; i < 3; i++)
            {
                m_blackScreen.transform.GetChild(0).SetParent(parent);
            }
        }

        void Start ()
        {
            m_blackScreen.Show();

            // All four start invisible so the fades begin from zero.
            m_mitetixLogoRenderer.SetAlpha(0);
            m_nordadexLogoRenderer.SetAlpha(0);
            m_selrolorLogoRenderer.SetAlpha(0);
            m_copyrightsRenderer.SetAlpha(0);
            // On a later return to this scene the logos and loading are skipped.
            if (Global.ApplicationHasLoaded)
            {
                this.m_blackScreen.FadeOut();
                MainMenuReady();
                return;
            }

            StartCoroutine(ShowLogos());
            if (DeviceInfo.Instance.Platform == RuntimePlatform.IPhonePlayer)
            {
                ShowLaunchScreen();
            }
        }

        void Update()
        {
            if (ResourcesManager.Instance.hasDoneLoading && m_isLogoShowDone)
            {
                MainMenuReady();
                // MainMenuReady disabled this component, so Update does not run this branch again.
                Global.ApplicationHasLoaded = true;
            }
        }

        /// <summary>
        /// Method called when the loading screen is done.
        /// </summary>
        void MainMenuReady()
        {
            m_mainMenuController.SetActive(true);
            m_clickBlockScreen.SetActive(false);
            m_musicManager.SetActive(true);
            // Stops Update polling so the menu is activated only once.
            this.enabled = false;
        }

        /// <summary>
        /// Coroutine managing the logo animation
        /// </summary>
        IEnumerator ShowLogos()
        {
            float seconds = 1.5f;
            // All four fades start in the same frame and take the same time; only the last is
            // awaited.
            StartCoroutine(ShowLogoForSeconds(seconds, m_mitetixLogoRenderer));
            StartCoroutine(ShowLogoForSeconds(seconds, m_nordadexLogoRenderer));
            StartCoroutine(ShowLogoForSeconds(seconds, m_selrolorLogoRenderer));
            yield return StartCoroutine(ShowLogoForSeconds(seconds, m_copyrightsRenderer));
            m_isLogoShowDone = true;
        }

        /// <summary>
        /// Coroutine controlling that a logo is shown for the given number of seconds.
        /// </summary>
        /// <param name="seconds">Number of seconds to show the logo</param>
        /// <param name="logoRenderer">Renderer of the logo to fade in and out</param>
        IEnumerator ShowLogoForSeconds(float seconds, CanvasRenderer logoRenderer)
        {
            logoRenderer.gameObject.SetActive(true);
            float maxAnimationTime = 1.0f;
            float startTime = Time.time;

            while (Time.time - startTime <= maxAnimationTime)
            {
                // Alpha rises linearly over one second, e.g. 0.5 s elapsed gives alpha 0.5.
                float timeValue = (Time.time - startTime) / maxAnimationTime;
                logoRenderer.SetAlpha(timeValue);
                yield return null;
            }

            // Loading begins about one second in, overlapping the hold and fade-out.
            if(!m_isResourceLoadingStarted)
            {
                StartCoroutine(ResourcesManager.Instance.LoadEverything());
                m_isResourceLoadingStarted = true;
            }

            // Each logo takes roughly 1 s fade-in, 1.5 s hold and 1 s fade-out, about 3.5 s.
            yield return new WaitForSeconds(seconds);

            startTime = Time.time;
            while (Time.time - startTime <= maxAnimationTime)
            {
                float timeValue = (Time.time - startTime) / maxAnimationTime;
                logoRenderer.SetAlpha(1 - timeValue);
                yield return null;
            }

            // The fade-out loop can exit with a small positive alpha, so zero is set explicitly.
            logoRenderer.SetAlpha(0);
            logoRenderer.gameObject.SetActive(false);
        }

        /// <summary>
        /// Method expanding the adapted native launch screen image.
        /// </summary>
        void ShowLaunchScreen()
        {
            var width = DeviceInfo.Instance.ScreenSize.x;
            var height = DeviceInfo.Instance.ScreenSize.y;
            var screenSize = string.Format("{0}x{1}", width, height);

            // Child objects are matched by a name in the form WIDTHxHEIGHT, such as 640x960.
            foreach (Transform child in m_launchScreensParent)
            {
                if (child.name == screenSize)
                {
                    m_launchScreen.sprite = child.GetComponent<Image>().sprite;
                }
            }

            // Without a match the sprite is left unchanged and only a log line is written.
            if (m_launchScreen.sprite == null)
            {
                Debug.Log("launch image size not found");
            }

            // Opaque white shows the chosen sprite with no tint.
            m_launchScreen.color = Color.white;
        }
    }
}
