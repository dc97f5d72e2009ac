/*
 * An event handler that moves the card in the last slot of the limbo area onto the deck and then
 * reports completion. Execute stores the callback and starts a coroutine that waits 0.1 s. If that
 * slot holds a card, the coroutine reparents the card to limbo, destroys the slot, and flips the
 * card face down while animating it onto the deck for 0.7 s. It then dispatches the deck,
 * nightmare and dead-end count increments. The callback runs whether or not a card was found.
 */
using System.Collections;
using Game.GameCommon;
using UnityEngine;

namespace Game.EventHandlers {
    public class AddLimboInDeckHandler : CardEventHandler {
        private const float WAIT_TIME = 0.1f;
        private const float ANIMATION_TIME = 0.7f;

        private Transform m_limbo;
        private Transform m_deck;

        public AddLimboInDeckHandler(Transform limbo,
                                        Transform deck,
                                        StartCoroutineDelegate startCoroutine)
                                            : base(startCoroutine) {
            this.m_limbo = limbo;
            this.m_deck = deck;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.AddLimboInDeck());
        }

        public override void Update() {
        }

        private IEnumerator AddLimboInDeck() {
            yield return this.StartCoroutine(this.Wait());
            yield return this.StartCoroutine(this.MoveLimboInDeck());
            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }

        private IEnumerator Wait() {
            float startTime = Time.time;
            while ((Time.time - startTime) <= WAIT_TIME) {
                yield return null;
            }
        }

        private IEnumerator MoveLimboInDeck() {
            // Limbo must have at least one child, since the last child is taken as the slot.
            Transform slot = this.m_limbo.GetChild(this.m_limbo.childCount-1);
            CardIdentity cardIdentity = slot.GetComponentInChildren<CardIdentity>();
            if (cardIdentity != null) {
                Transform card = slot.GetComponentInChildren<CardIdentity>().transform;
                // The card is moved out of the slot before the slot is destroyed, so it is not
                // destroyed along with it.
                card.SetParent(this.m_limbo);

                GameObject.Destroy(slot.gameObject);

                // This is not awaited: the face switch runs alongside the move and waits for the
                // card's rotation.
                this.StartCoroutine(this.SwitchCardSideToBack(card));
                yield return this.StartCoroutine(this.MoveCardOnDeck(card, this.m_deck, ANIMATION_TIME));

                // The counts only rise after the card has reached the deck.
                GameEventManager.DispatchIncrementDeckCount(true);
                if (CardHelper.IsNightmare(card)) {
                    GameEventManager.DispatchIncrementNightmareCount(true);
                }
                if (CardHelper.IsDeadEnd(card)) {
                    GameEventManager.DispatchIncrementDeadEndCount(true);
                }
            }
        }
    }
}
