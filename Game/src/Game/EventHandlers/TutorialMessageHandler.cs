using Common.MultiResolution;
using Game.GameCommon;
using Localization;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Shows one tutorial message in a window that closes when tapped. Once a new message is
    /// closed, the previous-message button is set to show it again; a message shown again that way
    /// changes nothing. The event ends once the window is closed.
    /// </summary>
    public class TutorialMessageHandler : WindowEventHandler {
        private string m_messageId;
        private bool m_isPreviousMessage;
        private GameObject m_previousMessageButton;
        private Transform m_tutorialWindow;

        public TutorialMessageHandler(Canvas canvas,
                                        string messageId,
                                        bool isPreviousMessage,
                                        GameObject previousMessageButton,
                                        StartCoroutineDelegate startCoroutine,
                                        bool isLower)
                                            : base(startCoroutine) {
            this.m_canvas = canvas;
            this.m_messageId = messageId;
            this.m_isPreviousMessage = isPreviousMessage;
            this.m_previousMessageButton = previousMessageButton;

            this.CreateTutorialWindow(isLower);
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowPopup(this.m_tutorialWindow));
        }

        /// <summary>
        /// Only a new message tells the tutorial that its window is done.
        /// </summary>
        public override void Update() {
            if (this.m_tutorialWindow == null) {
                if (this.EventHandled != null) {
                    if (!this.m_isPreviousMessage) {
                        GameEventManager.DispatchWindowAnimationDone();
                    }
                    this.EventHandled();
                    this.EventHandled = null;
                }
            }
        }

        /// <summary>
        /// The window goes on top of the game elements, at the tutorial size, above its usual
        /// place or lower on the screen, and shows the localized message.
        /// </summary>
        private void CreateTutorialWindow(bool isLower) {
            this.m_tutorialWindow = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("TutorialWindow")).transform;
            this.m_tutorialWindow.name = "TutorialWindow";
            this.m_tutorialWindow.SetParent(this.m_canvas.transform.GetChild(0));
            this.m_tutorialWindow.SetAsLastSibling();
            this.m_tutorialWindow.localScale = MultiResolutionConstants.TutorialWindowScale;

            RectTransform rectTransform = this.m_tutorialWindow.GetComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(MultiResolutionConstants.TutorialWindowWidth, rectTransform.sizeDelta.y);
            rectTransform.anchoredPosition = isLower ? MultiResolutionConstants.TutorialWindowIsLower : MultiResolutionConstants.TutorialWindowOffSet;

            this.m_tutorialWindow.GetComponentInChildren<Text>().text = LocalizationManager.Instance.GetString(this.m_messageId);
            this.m_tutorialWindow.gameObject.AddComponent<Button>().onClick.AddListener(this.OnWindowClicked);
            this.m_tutorialWindow.gameObject.SetActive(false);
        }

        /// <summary>
        /// Taps are taken once the window has faded in, and only the first one closes it.
        /// </summary>
        private void OnWindowClicked() {
            if (!this.canClickPopup) {
                return;
            }

            if (!this.m_isPreviousMessage) {
                this.SetPreviousMessageButton();
            }
            this.StartCoroutine(this.ClosePopup(this.m_tutorialWindow));
        }

        private void SetPreviousMessageButton() {
            string messageId = this.m_messageId;
            Button button = this.m_previousMessageButton.GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => GameEventManager.DispatchTutorialMessage(messageId, true));

            GameEventManager.DispatchEnablePreviousMessageButton(messageId);
        }
    }
}
