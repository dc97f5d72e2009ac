/*
 * Drives a three-level rulebook browser: a list of rulebook buttons, a main topic panel listing
 * one rulebook's topics, and a topic panel showing one topic with next and previous buttons.
 * Clicks start coroutines that fade the current level out and the next one in through CanvasGroup
 * alpha. m_isAnimating is raised during those fades, and the click handlers ignore input while it
 * is set. Panels come from RulebookElementSpawner. m_subPanel tracks the container of the current
 * level, and the back button climbs one level, destroying the panel it leaves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Rulebooks.Logic;
using System.Collections;
using Common.Menu;
using Common.MultiResolution;


namespace Rulebooks
{
    public class RulebooksController : MonoBehaviour
    {

        [SerializeField]
        public Transform m_rulebooksPanel;

        private Transform m_rulebooks;
        private Transform m_mainTopicPanel;
        /// <summary>
        /// Once this panel is destroyed, Unity's overloaded equality makes it compare equal to
        /// null, and OnBackClick uses that to choose which level to return to.
        /// </summary>
        private Transform m_topicPanel;
        /// <summary>
        /// Holds MainSubPanel while the main topic panel is current, and its SubPanel child while a
        /// topic panel is current.
        /// </summary>
        private Transform m_subPanel;
        private Transform m_backButton;
        private Transform m_nextButton;
        private Transform m_previousButton;
        private const float PANEL_TRANSITION_TIME = 0.25f;
        private bool m_isAnimating;

        /// <summary>
        /// Languages are updated before the rulebook buttons are built from the books.
        /// </summary>
        private void Start()
        {
            m_rulebooksPanel.localScale = MultiResolutionConstants.GenericPanelScale;
            RulebooksManager.Instance.UpdateBooksLanguage();
            m_rulebooks = m_rulebooksPanel.GetChild(0).Find("RulebooksGroup");
            foreach (Logic.Rulebook book in RulebooksManager.Instance.Rulebooks)
            {
                RulebookElementSpawner.CreateRulebookButton(m_rulebooks, book, OnMainTopicClick);
            }
            m_subPanel = m_rulebooksPanel.GetChild(0).Find("MainSubPanel");
            m_isAnimating = false;
        }

        private void Update() { }

        public bool IsAnimating()
        {
            return m_isAnimating;
        }

        /// <summary>
        /// More than one child under MainSubPanel means a main topic panel exists beside SubPanel.
        /// In that case the topic panel inside SubPanel is destroyed and every other sibling is
        /// removed. Destroy is deferred, so removing children does not disturb the loop.
        /// </summary>
        public void ClearRulebooksPanel()
        {
            m_rulebooks.GetComponent<CanvasGroup>().alpha = 1;
            m_rulebooks.gameObject.SetActive(true);
            m_subPanel = m_rulebooksPanel.GetChild(0).Find("MainSubPanel");
            if (m_subPanel.childCount > 1)
            {
                foreach (Transform child in m_mainTopicPanel.parent)
                {
                    if (child.name == "SubPanel")
                    {
                        if (child.childCount > 0)
                        {
                            Destroy(child.GetChild(0).gameObject);
                        }
                    }
                    else
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
            if(m_backButton != null)
            {
                Destroy(m_backButton.gameObject);
            }
        }

        /// <summary>
        /// DestroyImmediate removes the first button at once, so each pass drops the oldest
        /// remaining button and appends a rebuilt one at the end. With as many books as buttons,
        /// the list ends up rebuilt in order.
        /// </summary>
        public void ReplaceMainTopicOnLanguageChanged()
        {
            foreach (Logic.Rulebook book in RulebooksManager.Instance.Rulebooks)
            {
                DestroyImmediate(m_rulebooks.GetChild(0).gameObject);
                RulebookElementSpawner.CreateRulebookButton(m_rulebooks, book, OnMainTopicClick);
            }
        }

        public void OnMainTopicClick(Logic.Rulebook rulebook)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(ShowMainTopic(rulebook));
            }
        }

        public void OnTopicClick(List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(ShowTopic(topics, topicIndex));
            }
        }

        public void OnNextTopicClick(List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(TopicTransition(topics, topicIndex));
            }
        }

        /// <summary>
        /// This handler and OnNextTopicClick start the same transition, since the index each button
        /// passes already encodes the direction.
        /// </summary>
        public void OnPreviousTopicClick(List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(TopicTransition(topics, topicIndex));
            }
        }

        /// <summary>
        /// The back button fade runs alongside, without being awaited. The panel fades run in
        /// sequence: the main topic panel fades out and is destroyed, then the rulebook list fades
        /// in.
        /// </summary>
        private IEnumerator ShowRulebooks()
        {
            m_subPanel = m_mainTopicPanel.parent;
            StartCoroutine(ShowBackButton(false));
            yield return ShowPanel(false, m_mainTopicPanel, true);
            yield return ShowPanel(true, m_rulebooks, false);
        }

        private IEnumerator ShowMainTopicPanel()
        {
            m_subPanel = m_subPanel.parent;
            yield return ShowPanel(false, m_topicPanel, true);
            yield return ShowPanel(true, m_mainTopicPanel, false);
        }

        /// <summary>
        /// The main topic panel is built under MainSubPanel only after the rulebook list has faded
        /// out. The back button is created transparent and faded in alongside the panel.
        /// </summary>
        private IEnumerator ShowMainTopic(Logic.Rulebook rulebook)
        {
            yield return ShowPanel(false, m_rulebooks, false);

            m_mainTopicPanel = RulebookElementSpawner.CreateMainTopicPanel(m_subPanel, rulebook);
            RulebookElementSpawner.AddMainTopicButtons(m_mainTopicPanel, rulebook, OnTopicClick);
            m_backButton = RulebookElementSpawner.CreateBackButton(m_rulebooksPanel.GetChild(0), OnBackClick);
            m_mainTopicPanel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
            StartCoroutine(ShowBackButton(true));
            yield return ShowPanel(true, m_mainTopicPanel, false);
        }

        /// <summary>
        /// m_subPanel steps down into SubPanel before the topic panel is built there. The
        /// navigation buttons are set after m_topicPanel is assigned, because they are looked up
        /// inside it.
        /// </summary>
        private IEnumerator ShowTopic(List<Topic> topics, int topicIndex)
        {
            yield return ShowPanel(false, m_mainTopicPanel, false);
            m_subPanel = m_subPanel.Find("SubPanel");
            m_topicPanel = RulebookElementSpawner.CreateTopicPanel(m_subPanel, topics, topicIndex);
            SetNextButton(topics, topicIndex, OnNextTopicClick);
            SetPreviousButton(topics, topicIndex, OnPreviousTopicClick);
            yield return ShowPanel(true, m_topicPanel, false);
        }

        /// <summary>
        /// Content fades out, and the panel is refilled once the fade time has passed. After the
        /// end of the frame, by which point the deferred destroys of the old sections have run, the
        /// content fades back in. The topic panel is taken to be the first child of SubPanel.
        /// </summary>
        private IEnumerator TopicTransition(List<Topic> topics, int topicIndex)
        {
            HidePanelContent();
            yield return new WaitForSeconds(PANEL_TRANSITION_TIME);
            m_topicPanel = RulebookElementSpawner.ReplaceTopicPanelContent(m_subPanel.GetChild(0), topics, topicIndex);
            SetNextButton(topics, topicIndex, OnNextTopicClick);
            SetPreviousButton(topics, topicIndex, OnPreviousTopicClick);
            yield return new WaitForEndOfFrame();
            ShowPanelContent();
        }

        /// <summary>
        /// Arrows are forced visible on every helper, inactive ones included. Then each child
        /// except the navigation buttons fades in, with a timer that updates the arrows once the
        /// fade time is over.
        /// </summary>
        private void ShowPanelContent()
        {
            foreach (ScrollArrowHelper helper in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                helper.UpdateArrow(true);
            }
            foreach (Transform child in m_topicPanel)
            {
                if (child != m_nextButton && child != m_previousButton)
                {
                    StartCoroutine(UpdateScrollArrows());
                    StartCoroutine(ShowElement(true, child));
                }
            }
        }

        /// <summary>
        /// Next and previous are skipped, so they stay visible while the content fades.
        /// </summary>
        private void HidePanelContent()
        {
            foreach (Transform child in m_topicPanel)
            {
                if (child != m_nextButton && child != m_previousButton)
                {
                    StartCoroutine(SetArrowsAreFadingIn());
                    StartCoroutine(ShowElement(false, child));
                }
            }
        }

        private IEnumerator UpdateScrollArrows()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                yield return null;
            }
            foreach (ScrollArrowHelper helper in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                helper.SetIsFadingIn(false);
                helper.UpdateArrow(false);
            }
        }

        private IEnumerator SetArrowsAreFadingIn()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                yield return null;
            }
            foreach (ScrollArrowHelper helper in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                helper.SetIsFadingIn(true);
            }
        }

        /// <summary>
        /// Listeners are cleared because the same button is reused on every transition and would
        /// otherwise collect one handler per visit. Example: with 3 topics, index 2 hides Next, and
        /// index 1 wires it to index 2.
        /// </summary>
        public void SetNextButton(List<Topic> topics, int topicIndex, System.Action<List<Topic>, int> onClick)
        {
            m_nextButton = m_topicPanel.Find("Next");
            m_nextButton.GetComponent<Button>().onClick.RemoveAllListeners();
            if (topicIndex < topics.Count - 1)
            {
                m_nextButton.GetComponent<Button>().onClick.AddListener(() => onClick(topics, topicIndex + 1));
                m_nextButton.gameObject.SetActive(true);
            }
            else
            {
                m_nextButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Index 0 hides Previous, and any later index wires it to topicIndex - 1.
        /// </summary>
        public void SetPreviousButton(List<Topic> topics, int topicIndex, System.Action<List<Topic>, int> onClick)
        {
            m_previousButton = m_topicPanel.Find("Previous");
            m_previousButton.GetComponent<Button>().onClick.RemoveAllListeners();
            if (topicIndex > 0)
            {
                m_previousButton.GetComponent<Button>().onClick.AddListener(() => onClick(topics, topicIndex - 1));
                m_previousButton.gameObject.SetActive(true);
            }
            else
            {
                m_previousButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// An existing topic panel returns to the main topic panel. Otherwise, an existing main
        /// topic panel returns to the rulebook list. At the top level nothing happens.
        /// </summary>
        public void OnBackClick()
        {
            if (!m_isAnimating)
            {
                if (m_topicPanel != null)
                {
                    StartCoroutine(ShowMainTopicPanel());
                }
                else if (m_mainTopicPanel != null)
                {
                    StartCoroutine(ShowRulebooks());
                }
            }
        }

        /// <summary>
        /// A panel being shown is activated before its fade so that it is visible while fading. A
        /// hidden panel is deactivated only after its alpha reaches zero. The last loop frame may
        /// stop short of 1, so the exact end value is set afterwards.
        /// </summary>
        private IEnumerator ShowPanel(bool show, Transform panel, bool destroy = false)
        {
            m_isAnimating = true;
            if (show)
            {
                panel.gameObject.SetActive(show);
            }

            CanvasGroup canvasGrp = panel.GetComponent<CanvasGroup>();
            float startValue = canvasGrp.alpha;
            float endValue = show ? 1f : 0f;

            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                //smooth transition
                timeValue = timeValue * timeValue * (3.0f - 2.0f * timeValue);
                // The smoothstep easing turns t = 0.25 into 0.0625 * 2.5 = 0.15625, so the fade
                // starts slowly, while t = 0.5 stays 0.5.
                canvasGrp.alpha = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }
            canvasGrp.alpha = endValue;

            if (!show)
            {
                panel.gameObject.SetActive(show);
            }
            if (destroy)
            {
                Destroy(panel.gameObject);
            }
            m_isAnimating = false;
        }
        /// <summary>
        /// Same fade as ShowPanel, for a single element and without changing its active state.
        /// </summary>
        private IEnumerator ShowElement(bool show, Transform element)
        {
            m_isAnimating = true;
            CanvasGroup canvasGrp = element.GetComponent<CanvasGroup>();
            float startValue = canvasGrp.alpha;
            float endValue = show ? 1f : 0f;

            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                //smooth transition
                timeValue = timeValue * timeValue * (3.0f - 2.0f * timeValue);
                canvasGrp.alpha = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }
            canvasGrp.alpha = endValue;
            m_isAnimating = false;
        }

        /// <summary>
        /// Fades through the CanvasRenderer alpha and leaves m_isAnimating untouched. Fading out
        /// ends by destroying the button.
        /// </summary>
        private IEnumerator ShowBackButton(bool show)
        {
            if (show)
            {
                m_backButton.gameObject.SetActive(show);
            }

            CanvasRenderer canvasRdr = m_backButton.GetComponent<CanvasRenderer>();
            float startValue = canvasRdr.GetAlpha();
            float endValue = show ? 1f : 0f;

            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                //smooth transition
                timeValue = timeValue * timeValue * (3.0f - 2.0f * timeValue);
                canvasRdr.SetAlpha(Mathf.Lerp(startValue, endValue, timeValue));
                yield return null;
            }
            canvasRdr.SetAlpha(endValue);

            if (!show)
            {
                Destroy(m_backButton.gameObject);
            }
        }
    }
}
