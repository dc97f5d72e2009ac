/*
 * Returns the cards in the prophecy slots to the deck one by one, from the last slot to the first,
 * then signals completion. For each slot, flipping the card face down and moving it onto the deck
 * run together, and FireNextDraw controls when the next slot starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;
using Common.ObjectPooling;

namespace Game.EventHandlers
{
	public class SquirrelSpyingDoneHandler : CardEventHandler
	{
        const float DRAW_ANIMATION_TIME = .7f;
        const float FIRE_NEXT_EVENT_RATIO = .6f;

		private Transform m_deck;
		private Transform m_discard;
		private Transform m_prophecySlots;

		public SquirrelSpyingDoneHandler(Transform deck, Transform discard, Transform prophecySlots, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_deck = deck;
			m_discard = discard;
			m_prophecySlots = prophecySlots;
		}

		public override void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;

			StartCoroutine(SquirrelSpying());
		}

		public override void Update()
		{
			
		}

		private IEnumerator SquirrelSpying()
		{
			for (var i = m_prophecySlots.childCount - 1; i >= 0; --i)
			{
				// Each slot must hold its card as its first child; GetChild throws when a slot is
				// empty.
				var card = m_prophecySlots.GetChild(i).GetChild(0);

					StartCoroutine(SwitchCardSideToBack(card));
					StartCoroutine(MoveCardOnDeck(card, m_deck, DRAW_ANIMATION_TIME, false));
                // Only FireNextDraw is waited on, so the flip and move of one card can still be
                // running while the next card starts.
                yield return StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
			
			}
			if (EventHandled != null)
				EventHandled();
		}
	}
}
