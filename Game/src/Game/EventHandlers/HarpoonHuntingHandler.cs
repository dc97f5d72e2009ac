using System.Collections;
using System.Collections.Generic;
using Common.Sound;
using Game.GameCommon;
using UnityEngine;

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
    public class HarpoonHuntingHandler : DeckRevealWindowHandler {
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
                                            : base("HarpoonHunting", ClickableGlowType.HarpoonHuntingDone, canvas, deck, discard, hand, cards, isLastCard, startCoroutine) {
            GameEventManager.OnHarpoonHuntingDone += this.OnWindowDone;
        }

        public override void Dispose() {
            GameEventManager.OnHarpoonHuntingDone -= this.OnWindowDone;
            base.Dispose();
        }

        /// <summary>
        /// Only the cards that are not nightmares are sent, in slot order: the first one ends at
        /// the very bottom of the deck.
        /// </summary>
        protected override void SendReorder(List<CardId> cardIds) {
            GameEventManager.DispatchHarpoonHuntingReorder(cardIds.FindAll(cardId => !CardHelper.IsNightmare(cardId)));
        }

        protected override EventHandler CreateDoneHandler(Transform deck, Transform discard, Transform slots) {
            return new HarpoonHuntingDoneHandler(deck, discard, slots, this.StartCoroutine);
        }
    }
}
