/*
 * Removes the trailing cards of a labyrinth row until cardsToRemain are left, moving each one to
 * the discard pile in turn, then reports completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game.EventHandlers
{
    public class RemoveCardsFromLabyrinthHandler : CardEventHandler
    {
        private const float ANIMATION_TIME = 0.5f;
        private Transform m_labyrinth;
        private Transform m_discard;
        private int m_cardsToRemain;

        public RemoveCardsFromLabyrinthHandler(Transform labyrinth,
                                               Transform discard,
                                               int cardsToRemain,
                                               StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_labyrinth = labyrinth;
            m_discard = discard;
            m_cardsToRemain = cardsToRemain;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;

            StartCoroutine(RemoveCardsFromLabyrinth());
        }

        public override void Update()
        {
        }

        private IEnumerator RemoveCardsFromLabyrinth()
        {
            int labyrinthLength = m_labyrinth.childCount;
            // The last child of the row is not a card and is never removed; with 7 children and 3
            // to remain, 3 cards go, at indexes 5, 4 and 3.
            int cardsToRemove = labyrinthLength - 1 - m_cardsToRemain;
            
            for (int i = 0; i < cardsToRemove; i++)
            {
                // Each move finishes before the next starts. The index counts back from the length
                // read at the start, so it names the next card from the end whether or not moved
                // cards leave the row. A remain count at or above the card count removes nothing.
                yield return StartCoroutine(MoveCardToDestination(m_labyrinth.GetChild(labyrinthLength - 2 - i), m_discard, ANIMATION_TIME));
            }
            
            // Reported only after the last card has moved.
            if (EventHandled != null)
            {
                EventHandled();
            }
        }
    }
}
