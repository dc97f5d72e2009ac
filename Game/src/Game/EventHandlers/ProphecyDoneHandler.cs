/*
 * Ends a prophecy by returning the revealed cards. It walks the slots from last to first: the card
 * in the last slot goes to the discard pile, and every other card is flipped face down and moved
 * back onto the deck. Each move is started as a parallel coroutine, while the loop waits only on
 * FireNextDraw, so cards leave one after another with overlapping animations. When the loop
 * finishes, the stored completion delegate is invoked.
 */
using UnityEngine;
using Common.Sound;
using System.Collections;
using EventHandlerDlg = global::EventHandler.EventHandledDelegate;

namespace Game.EventHandlers
{
	/// <summary>
	/// Handles the whole process of switching cards sides in DoneProphecy and sends them to destination.
	/// </summary>
	public class ProphecyDoneHandler : CardEventHandler
	{
        private const float DRAW_ANIMATION_TIME = 0.7f;
        // Percentage of all animation time necessary to throw the nextdraw event.
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;
        private Transform m_deck;
		private Transform m_discard;
		private Transform m_prophecySlots;

		public ProphecyDoneHandler(Transform deck, 
			Transform discard, 
			Transform prophecySlots,
			StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_deck = deck;
			m_discard = discard;
			m_prophecySlots = prophecySlots;
		}

		public override void Execute(EventHandlerDlg eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(ProphecyDone());
		}

		public override void Update()
		{
        }

        private IEnumerator ProphecyDone()
        {
            bool isCardToDiscard = true;
            // With four slots the order is 3, 2, 1, 0: slot 3's card is discarded, then the cards
            // in slots 2, 1 and 0 return to the deck in that order.
            for (int i = m_prophecySlots.childCount - 1; i >= 0; i--)
            {
                Transform card = m_prophecySlots.GetChild(i).GetChild(0);

                if (isCardToDiscard)
                {
                    if (Game.GameCommon.CardHelper.IsNightmare(card))
                    {
                        SoundManager.Instance.PlayDelayed(SoundId.NightmareKill, FIRE_NEXT_EVENT_RATIO);
                    }

                    isCardToDiscard = false;
                    StartCoroutine(MoveCardToDestination(card, m_discard, DRAW_ANIMATION_TIME));
                    StartCoroutine(SetColorBackToWhite(card, DRAW_ANIMATION_TIME));
                    // The discarded card stops catching pointer events and loses its
                    // ProphecyDraggable, so it can no longer be swapped while it travels.
                    card.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    Object.Destroy(card.GetComponent<ProphecyDraggable>());
                    Game.GameCommon.GameEventManager.DispatchIncrementDeckCount(false);
                }
                else
                {
                    StartCoroutine(SwitchCardSideToBack(card));
                    StartCoroutine(MoveCardOnDeck(card, m_deck, DRAW_ANIMATION_TIME, false));
                }
                
                yield return StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
            }

            if (EventHandled != null)
                EventHandled();
        }
    }
}
