using System.Collections;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Moves the cards of the five regular hand slots to the discard pile, one after another.
    /// Treasures stay in their slots.
    /// </summary>
    public class DiscardHandHandler : CardEventHandler {
        private const float ANIMATION_TIME = 0.5f;
        private const float FIRE_NEXT_EVENT_RATIO = 0.3f;

        private Transform m_hand;
        private Transform m_discard;

        public DiscardHandHandler(Transform hand,
                                    Transform discard,
                                    StartCoroutineDelegate startCoroutine)
                                        : base(startCoroutine) {
            this.m_hand = hand;
            this.m_discard = discard;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.DiscardHand());
        }

        public override void Update() {
        }

        /// <summary>
        /// The moves overlap and all last the same time, so the last one started ends last;
        /// EventHandled waits for it, when every regular slot is empty again.
        /// </summary>
        private IEnumerator DiscardHand() {
            Coroutine lastMove = null;
            foreach (Transform slot in this.m_hand.GetComponent<HandSlots>().GetSlotTransforms(HandSlots.SlotType.Standard)) {
                CardIdentity cardIdentity = slot.GetComponentInChildren<CardIdentity>();
                if (cardIdentity != null) {
                    if (lastMove != null) {
                        yield return this.StartCoroutine(this.FireNextDraw(ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
                    }
                    lastMove = this.StartCoroutine(this.MoveCardToDestination(cardIdentity.transform, this.m_discard, ANIMATION_TIME));
                }
            }
            if (lastMove != null) {
                yield return lastMove;
            }

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
