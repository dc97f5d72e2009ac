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
    /// Sends every card still in the hunting slots away, last slot first: nightmares glow red
    /// and fly to the discard pile, leaving the deck and nightmare counters; the other cards go
    /// face down under the deck.
    /// </summary>
    public class HarpoonHuntingDoneHandler : CardEventHandler {
        private const float DRAW_ANIMATION_TIME = 0.7f;
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;

        private Transform m_deck;
        private Transform m_discard;
        private Transform m_huntingSlots;

        public HarpoonHuntingDoneHandler(Transform deck, Transform discard, Transform huntingSlots, StartCoroutineDelegate startCoroutine)
            : base(startCoroutine) {
            this.m_deck = deck;
            this.m_discard = discard;
            this.m_huntingSlots = huntingSlots;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;
            this.StartCoroutine(this.HuntingDone());
        }

        public override void Update() {
        }

        /// <summary>
        /// A hunted nightmare stays in its slot until it lands, so EventHandled waits for the last
        /// one; the window may then close.
        /// </summary>
        private IEnumerator HuntingDone() {
            Coroutine lastHunt = null;
            for (int i = this.m_huntingSlots.childCount - 1; i >= 0; i--) {
                Transform card = this.m_huntingSlots.GetChild(i).GetChild(0);
                Object.Destroy(card.GetComponent<ProphecyDraggable>());

                if (CardHelper.IsNightmare(card)) {
                    // The glower goes into the slot beside the card and follows it.
                    Glower.Spawn(card, GlowerType.HuntedNightmare);
                    SoundManager.Instance.PlayDelayed(SoundId.NightmareKill, FIRE_NEXT_EVENT_RATIO);
                    lastHunt = this.StartCoroutine(this.MoveCardToDestination(card, this.m_discard, DRAW_ANIMATION_TIME));
                    this.StartCoroutine(this.SetColorBackToWhite(card, DRAW_ANIMATION_TIME));
                    GameEventManager.DispatchIncrementDeckCount(false);
                    GameEventManager.DispatchIncrementNightmareCount(false);
                } else {
                    this.StartCoroutine(this.SwitchCardSideToBack(card));
                    this.StartCoroutine(this.MoveCardOnDeck(card, this.m_deck, DRAW_ANIMATION_TIME, true));
                }

                yield return this.StartCoroutine(this.FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
            }
            if (lastHunt != null) {
                yield return lastHunt;
            }
            Glower.ClearGlowers();

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }

    /// <summary>
    /// Runs the Harpoon Hunter window: the top cards of the deck are revealed into its slots, the
    /// player orders them and confirms on the glowing deck; the nightmares are hunted to the
    /// discard pile and the other cards go under the deck in the order sent. The event ends once
    /// the window is closed.
    /// </summary>
    public class HarpoonHuntingHandler : WindowEventHandler {
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        private const float INCLINATION_VALUE = 7f;

        private List<CardId> m_cards;
        private Transform m_deck;
        private Transform m_discard;
        private Transform m_hand;
        private Transform m_huntingPopup;
        private Transform m_huntingSlots;
        private Transform m_description;
        private bool m_isLastCard;
        private bool m_huntingDone;
        private EventHandler m_subHuntingEventHandler;

        /// <summary>
        /// Builds the window and subscribes in the constructor, so Dispose must run.
        /// </summary>
        public HarpoonHuntingHandler(Canvas canvas,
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
            this.CreateHuntingPopup();

            GameEventManager.OnHarpoonHuntingDone += this.OnHarpoonHuntingDone;
            GameEventManager.OnShowDiscardPile += this.OnShowDiscardPile;
        }

        public override void Dispose() {
            GameEventManager.OnHarpoonHuntingDone -= this.OnHarpoonHuntingDone;
            GameEventManager.OnShowDiscardPile -= this.OnShowDiscardPile;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowPopup(this.m_huntingPopup, 0.5f));
            this.HuntingDraw();
        }

        public override void Update() {
            if (this.m_subEventHandler != null) {
                this.m_subEventHandler.Update();
            }
            if (this.m_subHuntingEventHandler != null) {
                this.m_subHuntingEventHandler.Update();
            }

            // The window is gone once ClosePopup has destroyed it, which ends the event.
            if (this.m_huntingPopup == null) {
                if (this.EventHandled != null) {
                    GameEventManager.DispatchWindowAnimationDone();
                    this.EventHandled();
                    this.EventHandled = null;
                }
            } else if (this.m_subHuntingEventHandler == null && !this.m_huntingDone) {
                // The deck glow is the confirm button; it comes back if something cleared it.
                if (!Glower.IsSomethingGlowing()) {
                    Glower.Spawn(this.m_deck, GlowerType.Deck, ClickableGlowType.HarpoonHuntingDone);
                }
                this.SetPlayerCanMoveCard(this.CanPlayerMoveCard());
            }
        }

        /// <summary>
        /// Cards may move only while every slot holds exactly one card.
        /// </summary>
        private bool CanPlayerMoveCard() {
            bool result = true;
            foreach (Transform slot in this.m_huntingSlots) {
                result &= (slot.childCount == 1);
            }
            return result;
        }

        private void SetPlayerCanMoveCard(bool canMove) {
            foreach (Transform slot in this.m_huntingSlots) {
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
        private void CreateHuntingPopup() {
            this.m_huntingPopup = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("HarpoonHuntingWindow")).transform;
            this.m_huntingPopup.name = "HarpoonHuntingWindow";
            this.m_huntingPopup.SetParent(this.m_canvas.transform.GetChild(0));
            this.m_huntingPopup.localScale = new Vector3(1, 1, 1);

            this.m_huntingSlots = this.m_huntingPopup.GetChild(0);
            if (this.m_huntingPopup.childCount > 1) {
                this.m_description = this.m_huntingPopup.GetChild(1);
            }

            RectTransform popupRect = this.m_huntingPopup.GetComponent<RectTransform>();
            popupRect.pivot = new Vector2(1, 0);
            popupRect.anchorMin = new Vector2(1, 0);
            popupRect.anchorMax = new Vector2(1, 0);
            popupRect.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            popupRect.position = MultiResolutionConstants.ProphecyWindowPosition;

            RectTransform slotsRect = this.m_huntingSlots.GetComponent<RectTransform>();
            slotsRect.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            slotsRect.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            slotsRect.offsetMin = new Vector2(0, 0);
            slotsRect.offsetMax = new Vector2(0, 0);

            HorizontalLayoutGroup slotsLayout = this.m_huntingSlots.GetComponent<HorizontalLayoutGroup>();
            slotsLayout.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            slotsLayout.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            this.m_huntingPopup.GetComponent<CanvasRenderer>().SetAlpha(0);

            for (int i = 1; i <= this.m_cards.Count; ++i) {
                Transform slot = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
                slot.name = string.Format("HarpoonHuntingSlot{0}", i);
                slot.SetParent(this.m_huntingSlots);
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
        /// Only the cards that are not nightmares are sent, in slot order: the first one ends at
        /// the very bottom of the deck.
        /// </summary>
        private void OnHarpoonHuntingDone() {
            List<CardId> cardIds = new List<CardId>();

            this.SetPlayerCanMoveCard(false);
            foreach (Transform slot in this.m_huntingSlots) {
                if (slot.childCount > 0 && slot.GetChild(0).GetComponent<CardIdentity>() != null) {
                    CardId cardId = slot.GetChild(0).GetComponent<CardIdentity>().Identity;
                    if (!CardHelper.IsNightmare(cardId)) {
                        cardIds.Add(cardId);
                    }
                    slot.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
                }
            }

            GameEventManager.DispatchHarpoonHuntingReorder(cardIds);

            Glower.ClearGlowers();
            this.m_huntingDone = true;

            // Behind the other windows, so the cards are seen landing on their piles.
            this.m_huntingPopup.SetSiblingIndex(this.m_canvas.transform.GetChild(0).childCount - 6);
            this.m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            this.HuntingDone();
        }

        private void HuntingDraw() {
            this.m_subHuntingEventHandler = new ProphecyDrawHandler(this.m_deck,
                                                                    this.m_discard,
                                                                    this.m_cards,
                                                                    this.m_huntingSlots,
                                                                    this.m_isLastCard,
                                                                    this.StartCoroutine,
                                                                    this.m_description);
            this.m_subHuntingEventHandler.Execute(this.OnSubHuntingEventHandled);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(false));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, 0.05f, INCLINATE_ANIMATION_TIME));
            }

            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void HuntingDone() {
            this.m_subHuntingEventHandler = new HarpoonHuntingDoneHandler(this.m_deck, this.m_discard, this.m_huntingSlots, this.StartCoroutine);
            this.m_subHuntingEventHandler.Execute(this.OnSubHuntingEventHandled);
            SoundManager.Instance.StopSound(2.5f);
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape) {
                this.StartCoroutine(this.InclineHand(true));
            } else {
                this.StartCoroutine(this.MoveHandFromWindow(this.m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
            }
        }

        /// <summary>
        /// The end of the draw lets Update offer the confirm glow; the end of the hunt closes the
        /// window.
        /// </summary>
        private void OnSubHuntingEventHandled() {
            if (this.m_subHuntingEventHandler is HarpoonHuntingDoneHandler) {
                this.StartCoroutine(this.EndHuntingEvent());
            }

            if (this.m_subHuntingEventHandler != null) {
                this.m_subHuntingEventHandler.Dispose();
                this.m_subHuntingEventHandler = null;
            }
        }

        private IEnumerator EndHuntingEvent() {
            this.StartCoroutine(this.HideDarkbackground(FADING_ANIMATION_TIME));
            yield return this.StartCoroutine(this.ClosePopup(this.m_huntingPopup, 0.5f));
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
