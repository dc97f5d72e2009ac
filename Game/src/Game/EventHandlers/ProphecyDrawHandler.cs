/*
 * Plays the opening of a prophecy, one card at a time: each listed card is spawned at the deck,
 * shown face down, then flipped and flown into the matching prophecy slot. Once all are placed,
 * each slotted card's hand drag component is swapped for ProphecyDraggable and the ProphecySwapper
 * is told to take the cards. Outside the tutorial the discard zone becomes clickable, and denizen
 * cards get a description clicker. The completion delegate fires last.
 */
using UnityEngine;
using Game.GameCommon;
using EventHandlerDlg = global::EventHandler.EventHandledDelegate;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Game.EventHandlers
{
	/// <summary>
	/// Handles the whole process of switching cards sides in DrawProphecy and places them in Prophecy Frame.
	/// </summary>
	public class ProphecyDrawHandler : CardEventHandler
	{
        private const float DRAW_ANIMATION_TIME = 0.7f;
        // Percentage of all animation time necessary to throw the nextdraw event.
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;
		private List<CardId> m_cards;
		private Transform m_deck;
		private Transform m_discard;
		private Transform m_prophecySlots;
		/// <summary>
		/// Holds the card's front sprite, read before the back is shown, so SwitchCardSideToFront
		/// can restore it.
		/// </summary>
		private Sprite m_cardSpriteHolder;
		private bool m_isLastCard;
		private Transform m_description;

		public ProphecyDrawHandler(Transform deck, 
			Transform discard, 
			List<CardId> cards,
			Transform prophecySlots,
			bool isLastCard,
			StartCoroutineDelegate startCoroutine,
			Transform description = null) : base(startCoroutine) 
		{
			m_cards = cards;
			m_deck = deck;
			m_discard = discard;
			m_prophecySlots = prophecySlots;
			m_isLastCard = isLastCard;
			m_description = description;
		}
		
		public override void Execute(EventHandlerDlg eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(Prophecy());
		}
		
		public override void Update()
		{
        }

        private IEnumerator Prophecy()
        {
            // Card i goes to slot child i, so the slots container needs at least as many children
            // as the list has cards.
            int slotCounter = 0;
            foreach (CardId id in m_cards)
            {
                Transform card = CardSpawner.Spawn(id, m_deck);
                card.GetComponent<HandDraggable>().enabled = false;
                Transform slot = m_prophecySlots.GetChild(slotCounter);
                // Only the final card of the list can be flagged as the last card, and only when
                // the handler was built with isLastCard set.
                bool isLastCard = m_isLastCard && slotCounter == m_cards.Count - 1 ? true : false;
                // Waiting on Draw keeps the draws sequential. With three cards and isLastCard set,
                // only the third card (slotCounter 2 equals Count minus 1) is drawn as the last
                // card.
                yield return StartCoroutine(Draw(card, slot, isLastCard));
                ++slotCounter;
                slot.GetComponent<DropZone>().CanMoveCards = true;
            }

            // A short settle before control passes to the player: 0.7 times 0.6, so 0.42 seconds
            // before AnimationSpeedManager scaling.
            yield return new WaitForSeconds(AnimationSpeedManager.GetModifiedTime(DRAW_ANIMATION_TIME) * FIRE_NEXT_EVENT_RATIO);

            foreach (Transform slot in m_prophecySlots)
            {
                // Reads GetChild(0), so every slot must hold a card by now; dragging switches from
                // hand dragging to swapping within the prophecy.
                Object.Destroy(slot.GetChild(0).GetComponent<HandDraggable>());
                slot.GetChild(0).gameObject.AddComponent<ProphecyDraggable>();
            }

            m_prophecySlots.GetComponent<ProphecySwapper>().SetCards();

			if(!Common.GameSettings.Instance.IsTutorial)
            	m_discard.parent.GetComponent<DropZone>().CanClickZone = true;

            GameEventManager.DispatchWindowAnimationDone();

			MakeDenizensClickable();

			if (EventHandled != null)
                EventHandled();

        }
        
        private IEnumerator Draw(Transform card, Transform destination, bool isLastCard)
        {
            m_cardSpriteHolder = card.GetComponent<Image>().sprite;
            yield return StartCoroutine(ShowCardBackOnDeck(card, isLastCard, SHOW_CARD_BACK_TIME));
            // The flip and the move run in parallel, while only FireNextDraw is awaited, so the
            // next card can start before this one lands.
            StartCoroutine(SwitchCardSideToFront(card, m_cardSpriteHolder));
            StartCoroutine(MoveCardToDestination(card, destination, DRAW_ANIMATION_TIME, destination.transform));
            yield return StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
        }

		private void MakeDenizensClickable()
		{
			// Without a description panel no clicker is added; empty slots are skipped.
			if (!m_description)
				return;

			// Add DenizenDescriptionClicker in the denizen if he is here.
			foreach (Transform prophecySlot in m_prophecySlots)
			{
				if (prophecySlot.childCount == 0)
				{
					continue;
				}
				Transform card = prophecySlot.GetChild(0);

				if (CardHelper.IsDenizen(card))
				{
					card.gameObject.AddComponent<DenizenDescriptionClicker>().Init(m_description);
				}
			}
		}
	}
}
