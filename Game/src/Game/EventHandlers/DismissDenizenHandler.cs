/*
 * Runs as one game event: Execute stores the callback and starts the move as a coroutine, and the
 * callback fires only after that move coroutine has finished. Update has nothing to do, since the
 * coroutine drives all the work.
 */
using System.Collections;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Moves a used denizen from the denizen panel to the discard pile.
    /// </summary>
    public class DismissDenizenHandler : CardEventHandler {
        /// <summary>
        /// Duration handed to MoveCardToDestination for the move.
        /// </summary>
        private const float ANIMATION_TIME = 0.7f;

        private Transform m_discard;
        private Transform m_denizenCard;

        public DismissDenizenHandler(Transform discard,
                                        Transform denizenCard,
                                        StartCoroutineDelegate startCoroutine)
                                            : base(startCoroutine) {
            this.m_discard = discard;
            this.m_denizenCard = denizenCard;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            // Stored before the coroutine starts, so DismissDenizen finds it when the move ends.
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.DismissDenizen());
        }

        public override void Update() {
        }

        private IEnumerator DismissDenizen() {
            yield return this.StartCoroutine(this.MoveCardToDestination(this.m_denizenCard, this.m_discard, ANIMATION_TIME));

            // With no callback the card still moves, and nothing else happens.
            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
