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
    /// Runs the Squirrel Spies window: the top cards of the deck are revealed into its slots, the
    /// player reorders them and confirms on the glowing deck, the new order is sent and the cards
    /// go back on top of the deck. The event ends once the window is closed.
    /// </summary>
    public class SquirrelSpyingHandler : WindowEventHandler {
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        private const float INCLINATION_VALUE = 7f;

        private List<CardId> m_cards;
        private Transform m_deck;
        private Transform m_discard;
        private Transform m_hand;
        private Transform m_spyingPopup;
        private Transform m_spyingSlots;
        private Transform m_description;
        private bool m_isLastCard;
        private bool m_spyingDone;
        private EventHandler m_subSpyingEventHandler;

        /// <summary>
        /// Builds the window and subscribes in the constructor, so Dispose must run.
        /// </summary>
        public SquirrelSpyingHandler(Canvas canvas,
                                        Transform deck,
                                        Transform discard,
                                        Transform hand,
                                        List<CardId> cards,
                                        bool isLastCard,
                                        StartCoroutineDelegate startCoroutine)
                                            : base(startCoroutine) {
            this.m_canvas = canvas;
            this.m_deck = deck;
            this.m_discard = discard;
            this.m_hand = hand;
            this.m_cards = cards;
            this.m_isLastCard = isLastCard;

            this.StartCoroutine(this.ShowDarkbackground(this.m_canvas.transform.GetChild(0), this.m_deck.parent.GetSiblingIndex()));
            this.CreateSpyingPopup();

            GameEventManager.OnSquirrelSpyingDone += this.OnSquirrelSpyingDone;
            GameEventManager.OnShowDiscardPile += this.OnShowDiscardPile;
        }

        public override void Dispose() {
            GameEventManager.OnSquirrelSpyingDone -= this.OnSquirrelSpyingDone;
            GameEventManager.OnShowDiscardPile -= this.OnShowDiscardPile;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowPopup(this.m_spyingPopup, 0.5f));
            this.SpyingDraw();
        }

        public override void Update() {
            if (this.m_subEventHandler != null) {
                this.m_subEventHandler.Update();
            }
            if (this.m_subSpyingEventHandler != null) {
                this.m_subSpyingEventHandler.Update();
            }

            // The window is gone once ClosePopup has destroyed it, which ends the event.
            if (this.m_spyingPopup == null) {
                if (this.EventHandled != null) {
                    GameEventManager.DispatchWindowAnimationDone();
                    this.EventHandled();
                    this.EventHandled = null;
                }
            } else if (this.m_subSpyingEventHandler == null && !this.m_spyingDone) {
                // The deck glow is the confirm button; it comes back if something cleared it.
                if (!Glower.IsSomethingGlowing()) {
                    Glower.Spawn(this.m_deck, GlowerType.Deck, ClickableGlowType.SquirrelSpyingDone);
                }
                this.SetPlayerCanMoveCard(this.CanPlayerMoveCard());
            }
        }

        /// <summary>
        /// Cards may move only while every slot holds exactly one card.
        /// </summary>
        private bool CanPlayerMoveCard() {
            bool result = true;
            foreach (Transform slot in this.m_spyingSlots) {
                result &= (slot.childCount == 1);
            }
            return result;
        }

        private void SetPlayerCanMoveCard(bool canMove) {
            foreach (Transform slot in this.m_spyingSlots) {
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
        private void CreateSpyingPopup() {
            this.m_spyingPopup = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("SquirrelSpyingWindow")).transform;
            this.m_spyingPopup.name = "SquirrelSpyingWindow";
            this.m_spyingPopup.SetParent(this.m_canvas.transform.GetChild(0));
            this.m_spyingPopup.localScale = new Vector3(1, 1, 1);

            this.m_spyingSlots = this.m_spyingPopup.GetChild(0);
            if (this.m_spyingPopup.childCount > 1) {
                this.m_description = this.m_spyingPopup.GetChild(1);
            }

            RectTransform popupRect = this.m_spyingPopup.GetComponent<RectTransform>();
            popupRect.pivot = new Vector2(1, 0);
            popupRect.anchorMin = new Vector2(1, 0);
            popupRect.anchorMax = new Vector2(1, 0);
            popupRect.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            popupRect.position = MultiResolutionConstants.ProphecyWindowPosition;

            RectTransform slotsRect = this.m_spyingSlots.GetComponent<RectTransform>();
            slotsRect.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            slotsRect.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            slotsRect.offsetMin = new Vector2(0, 0);
            slotsRect.offsetMax = new Vector2(0, 0);

            HorizontalLayoutGroup slotsLayout = this.m_spyingSlots.GetComponent<HorizontalLayoutGroup>();
            slotsLayout.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            slotsLayout.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            this.m_spyingPopup.GetComponent<CanvasRenderer>().SetAlpha(0);

            for (int i = 1; i <= this.m_cards.Count; ++i) {
                Transform slot = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
                slot.name = string.Format("SquirrelSpyingSlot{0}", i);
                slot.SetParent(this.m_spyingSlots);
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
        /// The order is read in slot order: the first card goes on top of the deck.
        /// </summary>
        private void OnSquirrelSpyingDone() {
            List<CardId> cardIds = new List<CardId>();

            this.SetPlayerCanMoveCard(false);
            foreach (Transform slot in this.m_spyingSlots) {
                if (slot.childCount > 0 && slot.GetChild(0).GetComponent<CardIdentity>() != null) {
                    cardIds.Add(slot.GetChild(0).GetComponent<CardIdentity>().Identity);
                    slot.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
                }
            }

            GameEventManager.DispatchSquirrelSpyingReorder(cardIds);

            Glower.ClearGlowers();
            this.m_spyingDone = true;

            // Behind the other windows, so the cards are seen landing on the deck.
            this.m_spyingPopup.SetSiblingIndex(this.m_canvas.transform.GetChild(0).childCount - 6);
            this.m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            this.SpyingDone();
        }

        private void SpyingDraw() {
            this.m_subSpyingEventHandler = new ProphecyDrawHandler(this.m_deck,
                                                                    this.m_discard,
                                                                    this.m_cards,
                                                                    this.m_spyingSlots,
                                                                    this.m_isLastCard,
                                                                    this.StartCoroutine,
                                                                    this.m_description);
            this.m_subSpyingEventHandler.Execute(this.OnSubSpyingEventHandled);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(false));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, 0.05f, INCLINATE_ANIMATION_TIME));
            }

            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void SpyingDone() {
            this.m_subSpyingEventHandler = new SquirrelSpyingDoneHandler(this.m_deck, this.m_discard, this.m_spyingSlots, this.StartCoroutine);
            this.m_subSpyingEventHandler.Execute(this.OnSubSpyingEventHandled);
            SoundManager.Instance.StopSound(2.5f);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(true));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
            }
        }

        /// <summary>
        /// The end of the draw lets Update offer the confirm glow; the end of the return to the deck
        /// closes the window.
        /// </summary>
        private void OnSubSpyingEventHandled() {
            if (this.m_subSpyingEventHandler is SquirrelSpyingDoneHandler) {
                this.StartCoroutine(this.EndSpyingEvent());
            }

            if (this.m_subSpyingEventHandler != null) {
                this.m_subSpyingEventHandler.Dispose();
                this.m_subSpyingEventHandler = null;
            }
        }

        private IEnumerator EndSpyingEvent() {
            this.StartCoroutine(this.HideDarkbackground(FADING_ANIMATION_TIME));
            yield return this.StartCoroutine(this.ClosePopup(this.m_spyingPopup, 0.5f));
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
