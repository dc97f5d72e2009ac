using System.Collections;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Moves one card to its destination: the discard pile, or a free slot of the denizen panel
    /// when a denizen is rallied.
    /// </summary>
    public class DiscardCardHandler : CardEventHandler {
        private const float ANIMATION_TIME = 0.5f;

        private Transform m_card;
        private Transform m_destination;

        public DiscardCardHandler(Transform card,
                                    Transform destination,
                                    StartCoroutineDelegate startCoroutine)
                                        : base(startCoroutine) {
            this.m_card = card;
            this.m_destination = destination;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.DiscardCard());
        }

        public override void Update() {
        }

        private IEnumerator DiscardCard() {
            yield return this.StartCoroutine(this.MoveCardToDestination(this.m_card, this.m_destination, ANIMATION_TIME));

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
