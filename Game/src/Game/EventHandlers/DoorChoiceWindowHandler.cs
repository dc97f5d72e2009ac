using System.Collections;
using System.Collections.Generic;
using Common.MultiResolution;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Base of the windows in which the last card of a series is dragged onto one of the doors
    /// offered. A subclass builds its window with InstantiateWindow, SetArrows, its doors and
    /// SpawnCard; on the choice it sends the choice on and calls CloseWindow. The event ends once
    /// the window is closed.
    /// </summary>
    public abstract class DoorChoiceWindowHandler<TDraggable> : WindowEventHandler where TDraggable : UnlockChoiceDraggable {
        private const float POPUP_FADING_TIME = 0.3f;

        private Transform m_gameElements;
        private Transform m_window;
        private Transform m_card;
        private Transform m_leftArrow;
        private Transform m_rightArrow;

        protected DoorChoiceWindowHandler(Canvas canvas, StartCoroutineDelegate startCoroutine)
            : base(startCoroutine) {
            this.m_canvas = canvas;
            this.m_gameElements = canvas.transform.GetChild(0);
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
        /// The window of that prefab name, under the game elements and a tenth in from each side.
        /// </summary>
        protected Transform InstantiateWindow(string windowName) {
            this.m_window = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(windowName)).transform;
            this.m_window.name = windowName;
            this.m_window.SetParent(this.m_gameElements);
            this.m_window.localScale = new Vector3(1f, 1f, 1f);

            RectTransform rectTransform = this.m_window.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.1f, 0.1f);
            rectTransform.anchorMax = new Vector2(0.9f, 0.9f);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.offsetMin = new Vector2(0, 0);
            return this.m_window;
        }

        /// <summary>
        /// The arrows are hidden until the window has faded in.
        /// </summary>
        protected void SetArrows(Transform leftArrow, Transform rightArrow) {
            this.m_leftArrow = leftArrow;
            this.m_rightArrow = rightArrow;
            this.SetArrowsActive(false);
        }

        /// <summary>
        /// A clone of the door element under the doors parent, shown as the door of that colour.
        /// </summary>
        protected void AddDoor(Transform doorsElement, Transform doorsParent, List<Sprite> doorSprites, CardColor color) {
            GameObject door = Object.Instantiate(doorsElement.gameObject);
            door.transform.SetParent(doorsParent);
            door.transform.localScale = Vector3.one;
            this.SetDoor(door.transform, doorSprites, color);
        }

        protected void SetDoor(Transform door, List<Sprite> doorSprites, CardColor color) {
            door.GetComponent<Image>().sprite = doorSprites[(int)color];
            door.GetComponent<Image>().color = CardHelper.CardColorToBGColor(color);
            door.GetComponent<CardIdentity>().Identity = new CardId(color, CardType.Door);
        }

        /// <summary>
        /// The last card of the series goes into the card element, not yet draggable; the window
        /// then starts hidden.
        /// </summary>
        protected void SpawnCard(List<CardId> topThree, Transform cardElement) {
            cardElement.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            this.m_card = CardSpawner.Spawn(topThree[topThree.Count - 1], cardElement);
            Object.Destroy(this.m_card.GetComponent<HandDraggable>());
            this.m_card.GetComponent<CanvasGroup>().blocksRaycasts = true;

            this.m_window.GetComponent<CanvasGroup>().alpha = 0f;
            this.m_window.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs once the window has faded in and its arrows show, before the card can be dragged.
        /// </summary>
        protected virtual void OnWindowShown() {
        }

        /// <summary>
        /// The dropped card is put back into the window, so it fades and goes with it.
        /// </summary>
        protected void CloseWindow() {
            this.SetArrowsActive(false);
            Object.Destroy(this.m_card.GetComponent<TDraggable>());
            this.m_card.SetParent(this.m_window);

            this.StartCoroutine(this.ClosePopup(this.m_window, 0.6f));
            this.StartCoroutine(this.HideDarkbackground(FADING_ANIMATION_TIME));
        }

        /// <summary>
        /// The card can be dragged only once the window has faded in.
        /// </summary>
        private IEnumerator ShowWindow() {
            this.StartCoroutine(this.ShowDarkbackground(this.m_gameElements));
            this.m_window.SetAsLastSibling();
            this.m_window.gameObject.SetActive(true);
            yield return this.StartCoroutine(this.ShowPopup(this.m_window, POPUP_FADING_TIME));

            this.SetArrowsActive(true);
            this.m_leftArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);
            this.m_rightArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);

            this.OnWindowShown();

            GameEventManager.DispatchWindowAnimationDone();
            this.m_card.gameObject.AddComponent<TDraggable>();
        }

        private void SetArrowsActive(bool active) {
            this.m_leftArrow.gameObject.SetActive(active);
            this.m_rightArrow.gameObject.SetActive(active);
        }
    }
}
