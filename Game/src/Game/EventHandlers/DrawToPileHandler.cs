using System.Collections;
using Common.Sound;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Moves a card drawn from the deck straight onto a pile, the discard pile or limbo, face up.
    /// The card leaves the deck counters once it has shown its back on the deck.
    /// </summary>
    public class DrawToPileHandler : CardEventHandler {
        private const float DRAW_ANIMATION_TIME = 0.7f;

        private Transform m_card;
        private Transform m_pile;
        private bool m_isLastCard;

        public DrawToPileHandler(Transform cardSpawnedOnDeck,
                                    Transform pile,
                                    bool isLastCard,
                                    StartCoroutineDelegate startCoroutine)
                                        : base(startCoroutine) {
            this.m_card = cardSpawnedOnDeck;
            this.m_pile = pile;
            this.m_isLastCard = isLastCard;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.DrawToPile());
        }

        public override void Update() {
        }

        private IEnumerator DrawToPile() {
            yield return this.StartCoroutine(this.DrawFromDeck(this.m_card, this.m_isLastCard, SoundId.CardDraw));
            yield return this.StartCoroutine(this.MoveCardToDestination(this.m_card, this.m_pile, DRAW_ANIMATION_TIME));

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
