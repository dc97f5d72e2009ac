using System.Collections;
using Common.Sound;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Moves a card into a hand slot. A card from the deck is first shown face down on the deck,
    /// leaves the deck counters and turns face up on its way.
    /// </summary>
    public class DrawHandler : CardEventHandler {
        private const float DRAW_ANIMATION_TIME = 0.7f;

        private Transform m_card;
        private Transform m_slot;
        private bool m_isLastCard;
        private bool m_fromDeck;

        public DrawHandler(Transform card,
                            Transform slot,
                            bool isLastCard,
                            StartCoroutineDelegate startCoroutine,
                            bool fromDeck)
                                : base(startCoroutine) {
            this.m_card = card;
            this.m_slot = slot;
            this.m_isLastCard = isLastCard;
            this.m_fromDeck = fromDeck;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.Draw());
        }

        public override void Update() {
        }

        /// <summary>
        /// EventHandled fires once the card sits in its slot, so the next draw finds the slot
        /// taken.
        /// </summary>
        private IEnumerator Draw() {
            if (this.m_fromDeck) {
                yield return this.StartCoroutine(this.DrawFromDeck(this.m_card, this.m_isLastCard, SoundId.CardDraw));
            }
            yield return this.StartCoroutine(this.MoveCardToDestination(this.m_card, this.m_slot, DRAW_ANIMATION_TIME));

            this.m_card.GetComponent<CanvasGroup>().blocksRaycasts = true;

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
