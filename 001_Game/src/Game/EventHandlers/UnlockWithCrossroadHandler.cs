using System.Collections;
using System.Collections.Generic;
using Common.MultiResolution;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Lets the player choose the door colour of a series that holds crossroads: the last card of
    /// the series is dragged onto a door of one of the colours the series can count as, or onto the
    /// cancel symbol to give the series up. The choice goes to the game as a confirm or a reject;
    /// the game morphs the crossroads when it scores the series. The event ends once the window is
    /// closed.
    /// </summary>
    public class UnlockWithCrossroadHandler : WindowEventHandler {
        private const float POPUP_FADING_TIME = 0.3f;

        private Transform m_gameElements;
        private Transform m_window;
        private Transform m_card;

        public UnlockWithCrossroadHandler(Canvas canvas,
                                            List<CardId> topThree,
                                            List<CardColor> unlockableColors,
                                            StartCoroutineDelegate startCoroutine)
                                                : base(startCoroutine) {
            this.m_canvas = canvas;
            this.m_gameElements = canvas.transform.GetChild(0);

            this.CreateWindow(topThree, unlockableColors);

            GameEventManager.OnChoseWithCrossroadUnlock += this.OnChoseWithCrossroadUnlock;
        }

        public override void Dispose() {
            GameEventManager.OnChoseWithCrossroadUnlock -= this.OnChoseWithCrossroadUnlock;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowWindow());
        }

        public override void Update() {
            if (this.m_window == null) {
                if (this.EventHandled != null) {
                    GameEventManager.DispatchWindowAnimationDone();
                    this.EventHandled();
                    this.EventHandled = null;
                }
            }
        }

        /// <summary>
        /// One door per colour is cloned from the window's door element into its doors parent; the
        /// element itself is then removed. The window starts hidden.
        /// </summary>
        private void CreateWindow(List<CardId> topThree, List<CardColor> unlockableColors) {
            this.m_window = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("UnlockWithCrossroadWindow")).transform;
            this.m_window.name = "UnlockWithCrossroadWindow";
            this.m_window.SetParent(this.m_gameElements);
            this.m_window.localScale = new Vector3(1f, 1f, 1f);

            RectTransform rectTransform = this.m_window.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.1f, 0.1f);
            rectTransform.anchorMax = new Vector2(0.9f, 0.9f);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.offsetMin = new Vector2(0, 0);

            UnlockWithCrossroadWindow window = this.m_window.GetComponent<UnlockWithCrossroadWindow>();
            window.leftArrow.gameObject.SetActive(false);
            window.rightArrow.gameObject.SetActive(false);

            window.doorsElement.gameObject.AddComponent<CardIdentity>();
            foreach (CardColor color in unlockableColors) {
                GameObject door = Object.Instantiate(window.doorsElement.gameObject);
                door.transform.SetParent(window.doorsParent);
                door.transform.localScale = Vector3.one;
                door.GetComponent<Image>().sprite = window.doorSprites[(int)color];
                door.GetComponent<Image>().color = CardHelper.CardColorToBGColor(color);
                door.GetComponent<CardIdentity>().Identity = new CardId(color, CardType.Door);
            }
            Object.Destroy(window.doorsElement.gameObject);

            window.cardElement.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            this.m_card = CardSpawner.Spawn(topThree[topThree.Count - 1], window.cardElement);
            Object.Destroy(this.m_card.GetComponent<HandDraggable>());
            this.m_card.GetComponent<CanvasGroup>().blocksRaycasts = true;

            this.m_window.GetComponent<CanvasGroup>().alpha = 0f;
            this.m_window.gameObject.SetActive(false);
        }

        /// <summary>
        /// The card can be dragged only once the window has faded in.
        /// </summary>
        private IEnumerator ShowWindow() {
            this.StartCoroutine(this.ShowDarkbackground(this.m_gameElements));
            this.m_window.SetAsLastSibling();
            this.m_window.gameObject.SetActive(true);
            yield return this.StartCoroutine(this.ShowPopup(this.m_window, POPUP_FADING_TIME));

            UnlockWithCrossroadWindow window = this.m_window.GetComponent<UnlockWithCrossroadWindow>();
            window.leftArrow.gameObject.SetActive(true);
            window.rightArrow.gameObject.SetActive(true);
            window.leftArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);
            window.rightArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);

            GameEventManager.DispatchWindowAnimationDone();
            this.m_card.gameObject.AddComponent<UnlockChoiceWithCrossroadDraggable>();
        }

        /// <summary>
        /// The dropped card is put back into the window, so it fades and goes with it.
        /// </summary>
        private void OnChoseWithCrossroadUnlock(bool choice, CardColor preferredColor) {
            if (choice) {
                GameEventManager.DispatchUnlockWithCrossroadConfirm(preferredColor);
            } else {
                GameEventManager.DispatchUnlockWithCrossroadReject();
            }

            UnlockWithCrossroadWindow window = this.m_window.GetComponent<UnlockWithCrossroadWindow>();
            window.leftArrow.gameObject.SetActive(false);
            window.rightArrow.gameObject.SetActive(false);
            Object.Destroy(this.m_card.GetComponent<UnlockChoiceWithCrossroadDraggable>());
            this.m_card.SetParent(this.m_window);

            this.StartCoroutine(this.ClosePopup(this.m_window, 0.6f));
            this.StartCoroutine(this.HideDarkbackground(0.3f));
        }
    }
}
