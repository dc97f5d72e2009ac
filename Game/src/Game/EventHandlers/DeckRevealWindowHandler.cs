using System.Collections;
using System.Collections.Generic;
using Common;
using Common.MultiResolution;
using Common.Sound;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Base of the windows that reveal the top cards of the deck into slots: the player orders
    /// them and confirms on the glowing deck, the order is sent, and a sub-handler takes the cards
    /// out of the slots. The event ends once the window is closed. A subclass names the window,
    /// the confirm glow, the reorder sent and the sub-handler, and calls OnWindowDone on its done
    /// event.
    /// </summary>
    public abstract class DeckRevealWindowHandler : WindowEventHandler {
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        private const float INCLINATION_VALUE = 7f;

        private readonly string m_name;
        private readonly ClickableGlowType m_confirmGlow;
        private List<CardId> m_cards;
        private Transform m_deck;
        private Transform m_discard;
        private Transform m_hand;
        private Transform m_popup;
        private Transform m_slots;
        private Transform m_description;
        private bool m_isLastCard;
        private bool m_done;
        private EventHandler m_subWindowEventHandler;

        /// <summary>
        /// Builds the window, named name + "Window" as its prefab, and subscribes in the
        /// constructor, so Dispose must run.
        /// </summary>
        protected DeckRevealWindowHandler(string name,
                                            ClickableGlowType confirmGlow,
                                            Canvas canvas,
                                            Transform deck,
                                            Transform discard,
                                            Transform hand,
                                            List<CardId> cards,
                                            bool isLastCard,
                                            StartCoroutineDelegate startCoroutine)
                                                : base(startCoroutine) {
            this.m_name = name;
            this.m_confirmGlow = confirmGlow;
            this.m_canvas = canvas;
            this.m_deck = deck;
            this.m_discard = discard;
            this.m_hand = hand;
            this.m_cards = cards;
            this.m_isLastCard = isLastCard;

            this.StartCoroutine(this.ShowDarkbackground(this.m_canvas.transform.GetChild(0), this.m_deck.parent.GetSiblingIndex()));
            this.CreatePopup();

            GameEventManager.OnShowDiscardPile += this.OnShowDiscardPile;
        }

        public override void Dispose() {
            GameEventManager.OnShowDiscardPile -= this.OnShowDiscardPile;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowPopup(this.m_popup, 0.5f));
            this.WindowDraw();
        }

        public override void Update() {
            if (this.m_subEventHandler != null) {
                this.m_subEventHandler.Update();
            }
            if (this.m_subWindowEventHandler != null) {
                this.m_subWindowEventHandler.Update();
            }

            // The window is gone once ClosePopup has destroyed it, which ends the event.
            if (this.m_popup == null) {
                if (this.EventHandled != null) {
                    GameEventManager.DispatchWindowAnimationDone();
                    this.EventHandled();
                    this.EventHandled = null;
                }
            } else if (this.m_subWindowEventHandler == null && !this.m_done) {
                // The deck glow is the confirm button; it comes back if something cleared it.
                if (!Glower.IsSomethingGlowing()) {
                    Glower.Spawn(this.m_deck, GlowerType.Deck, this.m_confirmGlow);
                }
                this.SetPlayerCanMoveCard(this.CanPlayerMoveCard());
            }
        }

        /// <summary>
        /// Sends the order read from the slots, first slot first.
        /// </summary>
        protected abstract void SendReorder(List<CardId> cardIds);

        /// <summary>
        /// The handler that takes the cards out of the slots once the order is sent.
        /// </summary>
        protected abstract EventHandler CreateDoneHandler(Transform deck, Transform discard, Transform slots);

        /// <summary>
        /// Cards may move only while every slot holds exactly one card.
        /// </summary>
        private bool CanPlayerMoveCard() {
            bool result = true;
            foreach (Transform slot in this.m_slots) {
                result &= (slot.childCount == 1);
            }
            return result;
        }

        private void SetPlayerCanMoveCard(bool canMove) {
            foreach (Transform slot in this.m_slots) {
                foreach (Transform card in slot) {
                    if (card.GetComponent<ProphecyDraggable>() != null) {
                        card.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        /// <summary>
        /// The window prefab holds the slot row as its first child and, optionally, the denizen
        /// description as its second. One slot is made per revealed card.
        /// </summary>
        private void CreatePopup() {
            this.m_popup = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(this.m_name + "Window")).transform;
            this.m_popup.name = this.m_name + "Window";
            this.m_popup.SetParent(this.m_canvas.transform.GetChild(0));
            this.m_popup.localScale = new Vector3(1, 1, 1);

            this.m_slots = this.m_popup.GetChild(0);
            if (this.m_popup.childCount > 1) {
                this.m_description = this.m_popup.GetChild(1);
            }

            RectTransform popupRect = this.m_popup.GetComponent<RectTransform>();
            popupRect.pivot = new Vector2(1, 0);
            popupRect.anchorMin = new Vector2(1, 0);
            popupRect.anchorMax = new Vector2(1, 0);
            popupRect.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            popupRect.position = MultiResolutionConstants.ProphecyWindowPosition;

            RectTransform slotsRect = this.m_slots.GetComponent<RectTransform>();
            slotsRect.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            slotsRect.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            slotsRect.offsetMin = new Vector2(0, 0);
            slotsRect.offsetMax = new Vector2(0, 0);

            HorizontalLayoutGroup slotsLayout = this.m_slots.GetComponent<HorizontalLayoutGroup>();
            slotsLayout.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            slotsLayout.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            this.m_popup.GetComponent<CanvasRenderer>().SetAlpha(0);

            for (int i = 1; i <= this.m_cards.Count; ++i) {
                Transform slot = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
                slot.name = string.Format("{0}Slot{1}", this.m_name, i);
                slot.SetParent(this.m_slots);
                slot.localScale = new Vector3(1, 1, 1);

                LayoutElement layoutElement = slot.GetComponent<LayoutElement>();
                layoutElement.preferredWidth = MultiResolutionConstants.MediumCardSize.x;
                layoutElement.preferredHeight = MultiResolutionConstants.MediumCardSize.y;
            }

            if (this.m_cards.Count <= 3) {
                slotsLayout.childAlignment = TextAnchor.MiddleCenter;
            }
        }

        /// <summary>
        /// The confirm: the order is read in slot order and sent, and the cards leave the slots.
        /// </summary>
        protected void OnWindowDone() {
            List<CardId> cardIds = new List<CardId>();

            this.SetPlayerCanMoveCard(false);
            foreach (Transform slot in this.m_slots) {
                if (slot.childCount > 0 && slot.GetChild(0).GetComponent<CardIdentity>() != null) {
                    cardIds.Add(slot.GetChild(0).GetComponent<CardIdentity>().Identity);
                    slot.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
                }
            }

            this.SendReorder(cardIds);

            Glower.ClearGlowers();
            this.m_done = true;

            // Behind the other windows, so the cards are seen landing where they go.
            this.m_popup.SetSiblingIndex(this.m_canvas.transform.GetChild(0).childCount - 6);
            this.m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            this.WindowDone();
        }

        private void WindowDraw() {
            this.m_subWindowEventHandler = new ProphecyDrawHandler(this.m_deck,
                                                                    this.m_discard,
                                                                    this.m_cards,
                                                                    this.m_slots,
                                                                    this.m_isLastCard,
                                                                    this.StartCoroutine,
                                                                    this.m_description);
            this.m_subWindowEventHandler.Execute(this.OnSubWindowEventHandled);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(false));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, 0.05f, INCLINATE_ANIMATION_TIME));
            }

            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void WindowDone() {
            this.m_subWindowEventHandler = this.CreateDoneHandler(this.m_deck, this.m_discard, this.m_slots);
            this.m_subWindowEventHandler.Execute(this.OnSubWindowEventHandled);
            SoundManager.Instance.StopSound(2.5f);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(true));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
            }
        }

        /// <summary>
        /// The end of the draw lets Update offer the confirm glow; the end of the done handler,
        /// the only sub-handler once the order is sent, closes the window.
        /// </summary>
        private void OnSubWindowEventHandled() {
            if (this.m_done && this.m_subWindowEventHandler != null) {
                this.StartCoroutine(this.EndWindowEvent());
            }

            if (this.m_subWindowEventHandler != null) {
                this.m_subWindowEventHandler.Dispose();
                this.m_subWindowEventHandler = null;
            }
        }

        private IEnumerator EndWindowEvent() {
            this.StartCoroutine(this.HideDarkbackground(FADING_ANIMATION_TIME));
            yield return this.StartCoroutine(this.ClosePopup(this.m_popup, 0.5f));
        }

        private IEnumerator InclineHand(bool down) {
            Quaternion startRot = this.m_hand.rotation;
            Quaternion endRot = Quaternion.Euler(0f, 0f, down ? 0f : INCLINATION_VALUE);

            float startTime = Time.time;
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME)) {
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME);
                this.m_hand.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                yield return null;
            }
            this.m_hand.rotation = endRot;
        }
    }
}
