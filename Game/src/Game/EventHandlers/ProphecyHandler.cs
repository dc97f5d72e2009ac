/*
 * Drives the full prophecy event. The constructor darkens the screen behind the deck, builds the
 * prophecy window with one slot per card and subscribes to two game events. Execute fades the
 * window in and runs ProphecyDrawHandler; while no sub-handler runs, Update keeps the deck glow
 * and card dragging in step with the slots. The prophecy-done event collects the cards in their
 * current slot order, scores the last one, dispatches the reorder and runs ProphecyDoneHandler,
 * after which the window closes. The hand is tilted or shifted out of the way during the draw and
 * restored at the end.
 */
using UnityEngine;
using ResourceManagement;
using Game.GameCommon;
using EventHandlerDlg = global::EventHandler.EventHandledDelegate;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Game.Controllers.Tutorial;
using Common;
using Common.MultiResolution;
using Common.Sound;

namespace Game.EventHandlers
{
	/// <summary>
	/// Handles the whole process of the Prophecy event.
	/// </summary>
	public class ProphecyHandler : WindowEventHandler
	{
        private const float DRAW_ANIMATION_TIME = 0.7f;
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        // Percentage of all animation time necessary to throw the nextdraw event.
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;
        private const float INCLINATION_VALUE = 7f;
        private List<CardId> m_cards;
		private Transform m_deck;
		private Transform m_discard;
		private Transform m_hand;
		private Transform m_prophecySlots;
		private Transform m_description;
		private Transform m_prophecyPopup;
        private GameObject m_prophecyController;
		private bool m_isLastCard;
		/// <summary>
		/// Set once the player confirms the order; from then on Update no longer touches the glow
		/// or dragging.
		/// </summary>
		private bool m_prophecyDone = false;
        /// <summary>
        /// Holds whichever of the draw or done handler is running. It is null between them, which
        /// is what lets Update run its glow and drag logic.
        /// </summary>
        private EventHandler m_subProphecyEventHandler;

        public ProphecyHandler(Canvas canvas, 
			Transform deck,
			Transform discard,
			Transform hand,
			List<CardId> cards,
			bool isLastCard,
			StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_canvas = canvas;
			m_deck = deck;
			m_discard = discard;
			m_hand = hand;
			m_cards = cards;
			m_isLastCard = isLastCard;

            // WindowEventHandler.
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), m_deck.parent.GetSiblingIndex()));

			CreateProphecyPopup();

            GameEventManager.OnProphecyDone += OnProphecyDone;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            if (GameSettings.Instance.IsTutorial)
            {
                CreateProphecyController();
            }
        }

        /// <summary>
        /// Must run to remove the two handlers added in the constructor; otherwise later game
        /// events would still reach this instance.
        /// </summary>
        public override void Dispose()
        {
            GameEventManager.OnProphecyDone -= OnProphecyDone;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }

        public override void Execute(EventHandlerDlg eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;

            // The fade-in and the first draw start together; Execute returns at once, and
            // completion arrives through the stored delegate.
            StartCoroutine(ShowPopup(m_prophecyPopup, 0.5f));
			ProphecyDraw();
		}

		public override void Update()
		{
            if (m_subEventHandler != null)
                m_subEventHandler.Update();

            if (m_subProphecyEventHandler != null)
                m_subProphecyEventHandler.Update();

            // The popup field compares equal to null once the window object is destroyed. From
            // then on, each frame that has a completion delegate set dispatches the window-done
            // event and calls it.
            if (m_prophecyPopup == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    EventHandled();
                }
            }
			else if (m_subProphecyEventHandler == null && !m_prophecyDone)
			{
				// An empty last slot also counts as a match here, so while the last card is being
				// dragged the deck glow is cleared.
				if (LastCardIsTypeOf(Game.GameCommon.CardType.Door))
				{	
					if (Glower.IsSomethingGlowing())
						Glower.ClearGlowers();
				}
				else
				{
					// In the tutorial the deck glows only while a nightmare sits in the last slot;
					// outside it, any non-door last card makes the deck glow.
					if (GameSettings.Instance.IsTutorial)
					{
						if (LastCardIsTypeOf(Game.GameCommon.CardType.Nightmare))
						{
							if (!Glower.IsSomethingGlowing())
								Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Prophecy);
						}
						else
						{
							if (Glower.IsSomethingGlowing())
								Glower.ClearGlowers();
						}
					}
					else
					{
						if (!Glower.IsSomethingGlowing())
							Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Prophecy);
					}
				}

                SetPlayerCanMoveCard(CanPlayerMoveCard());
            }
        }

        /// <summary>
        /// True only when every slot holds exactly one child, so a slot emptied or doubled by a
        /// drag in progress blocks other drags. With no slots it stays true.
        /// </summary>
        private bool CanPlayerMoveCard()
        {
            bool result = true;
            foreach (Transform slot in m_prophecySlots)
            {
                result &= (slot.childCount == 1);
            }
            return result;
        }

        private void SetPlayerCanMoveCard(bool canMove)
        {
            foreach (Transform slot in m_prophecySlots)
            {
                // A slot with two or more children is only logged; the raycast loop below still
                // visits each card in it.
                if (slot.childCount >= 2)
                    Debug.Log("Prophecy Bug: 2 cards share the same slot");
                // Only activate raycast on ProphecyDraggable cards.
                // Because if player click on empty slot, the deck glower vanish!
                foreach (Transform card in slot)
                {
                    if (card.GetComponent<ProphecyDraggable>() != null)
                    {
                        card.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the last slot only. An empty last slot returns true for any type, and a child
        /// without CardIdentity returns false.
        /// </summary>
        private bool LastCardIsTypeOf(CardType cardType)
        {
            bool result = false;
            Transform lastSlot = m_prophecySlots.GetChild(m_prophecySlots.childCount - 1);
            if (lastSlot.childCount > 0)
            {
                Transform card = lastSlot.GetChild(0);
                if (card.GetComponent<CardIdentity>() != null)
                {
                    if (card.GetComponent<CardIdentity>().Identity.Type == cardType)
                        result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

		private void CreateProphecyPopup()
		{
			// ProphecyPopup.
			m_prophecyPopup = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecyWindow")).transform;
            m_prophecyPopup.name = "ProphecyWindow";
			// SetParent keeps world scale by default, so the local scale is reset to one after
			// reparenting.
			m_prophecyPopup.SetParent(m_canvas.transform.GetChild(0));
			m_prophecyPopup.localScale = new Vector3(1, 1, 1);
			// Get childs.
			m_prophecySlots = m_prophecyPopup.GetChild(0);

			// The description panel is optional. When the prefab has only the slots child it stays
			// null, and denizen clickers are not added.
			if (m_prophecyPopup.childCount > 1)
				m_description = m_prophecyPopup.GetChild(1);

			// Rect settings of Prophecy Popup.
			RectTransform popupRect = m_prophecyPopup.GetComponent<RectTransform>();
            // Pivot and both anchors sit at the bottom-right corner before the size and position
            // constants are applied.
            popupRect.pivot = new Vector2(1, 0f);
			popupRect.anchorMin = new Vector2(1, 0f);
			popupRect.anchorMax = new Vector2(1, 0f);
            popupRect.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            popupRect.position = MultiResolutionConstants.ProphecyWindowPosition;

			// Rect settings of Prophecy Slots.
			RectTransform prophecySlotsRect = m_prophecySlots.GetComponent<RectTransform>();
            prophecySlotsRect.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            prophecySlotsRect.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            // Zero offsets make the slots rectangle exactly span its anchor range.
            prophecySlotsRect.offsetMin = new Vector2(0f, 0f);
            prophecySlotsRect.offsetMax = new Vector2(0f, 0f);
			HorizontalLayoutGroup prophecyHLG = m_prophecySlots.GetComponent<HorizontalLayoutGroup>();
            prophecyHLG.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            prophecyHLG.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            // Layout for menu desktop resolution
            m_prophecySlots.GetChild(0).localPosition += MultiResolutionConstants.ProphecyLastSlotPositionModifier;

            // Set alpha to invisible.
			m_prophecyPopup.GetComponent<CanvasRenderer>().SetAlpha(0);

			// Init.
			for (int i = 1; i <= m_cards.Count; ++i)
			{
				// Slots 1 to Count minus 1 are new prefab copies appended in order, and the last
				// uses the existing ProphecySlotX moved to the end. With four cards this gives
				// ProphecySlot1, 2, 3, then ProphecySlotX.
				string name = string.Format("ProphecySlot{0}", i);
				if (i == m_cards.Count)
				{
					SetLastProphecySlot(name);
				}
				else
				{
					CreateProphecySlot(name);
				}
			}

			// Three cards or fewer are centred in the row; larger counts keep the layout group's
			// own alignment.
			if (m_cards.Count <= 3)
			{
				m_prophecySlots.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
			}
		}

		private void CreateProphecySlot(string name)
		{
			Transform prophecySlot = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
			prophecySlot.name = name;
			prophecySlot.SetParent(m_prophecySlots);
			prophecySlot.localScale = new Vector3(1, 1, 1);

			LayoutElement lay = prophecySlot.GetComponent<LayoutElement>();
            lay.preferredWidth = MultiResolutionConstants.MediumCardSize.x;
            lay.preferredHeight = MultiResolutionConstants.MediumCardSize.y;
		}

		private void SetLastProphecySlot(string name)
		{
			// The final slot is not instantiated: the prefab's ProphecySlotX child is moved to the
			// end of the row and given the medium card size.
			Transform prophecySlot = m_prophecySlots.Find("ProphecySlotX");
			prophecySlot.SetAsLastSibling();
            prophecySlot.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.MediumCardSize;
		}

        private void CreateProphecyController()
        {
            // Created only in the tutorial and parented under the scene object named Controllers;
            // OnProphecyDone turns off its input and destroys it.
            m_prophecyController = new GameObject();
            m_prophecyController.name = "ProphecyController";
            m_prophecyController.transform.SetParent(GameObject.Find("Controllers").transform);
            m_prophecyController.AddComponent<ProphecyController>().SetComponents(m_canvas, m_prophecyPopup, m_deck);
        }

		private void OnProphecyDone()
		{
			List<CardId> cardIds = new List<CardId>();

            SetPlayerCanMoveCard(false);

            // Identities are gathered in slot order, which is the order the player arranged, and
            // each card stops receiving pointer events.
            foreach (Transform slot in m_prophecySlots)
            {
                if (slot.childCount > 0 && slot.GetChild(0).GetComponent<CardIdentity>() != null)
                {
                    cardIds.Add(slot.GetChild(0).GetComponent<CardIdentity>().Identity);
					slot.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
				}
            }

            // The last collected card decides the bonus: a nightmare or a dead end each adds 200
            // to the score and reports a count change.
            if (CardHelper.IsNightmare(cardIds[cardIds.Count - 1]))
			{
                GameEventManager.DispatchIncrementNightmareCount(false);
                GameEventManager.DispatchIncreaseScore(200);
			}

            if (CardHelper.IsDeadEnd(cardIds[cardIds.Count - 1]))
			{
                GameEventManager.DispatchIncrementDeadEndCount(false);
                GameEventManager.DispatchIncreaseScore(200);
            }

			GameEventManager.DispatchProphecyReorder(cardIds);

			Glower.ClearGlowers();

			m_prophecyDone = true;

            // Set window behind IntroScreen and Mission Window
            int siblingIndexOffset = (GameSettings.Instance.IsTutorial) ? 7 : 6;
            // With 20 children under the canvas's first child, the window moves to index 14
            // normally, or 13 in the tutorial.
            m_prophecyPopup.SetSiblingIndex(m_canvas.transform.GetChild(0).childCount - siblingIndexOffset);
            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;
            // Starts ProphecyDoneHandler, which sends the last card to the discard pile and the
            // rest back to the deck.
            ProphecyDone();

            if (GameSettings.Instance.IsTutorial)
            {
                m_prophecyController.GetComponent<ProphecyController>().SetUserInput(false);
                GameObject.Destroy(m_prophecyController);
            }
        }

        private void ProphecyDraw()
        {
            // Shares this handler's slot container, so the cards it places are the ones Update and
            // OnProphecyDone read.
            m_subProphecyEventHandler = new ProphecyDrawHandler(m_deck,
                                                                m_discard,
                                                                m_cards,
                                                                m_prophecySlots,
                                                                m_isLastCard,
                                                                StartCoroutine,
                                                                m_description);
            m_subProphecyEventHandler.Execute(OnSubProphecyEventHandled);
            // In landscape the hand is tilted to 7 degrees; otherwise MoveHandFromWindow moves it
            // with an offset of 0.05 over the same 1.5-second base time.
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape)
                StartCoroutine(InclineHandForProphecy(false));
            else
                StartCoroutine(MoveHandFromWindow(m_hand, 0.05f, INCLINATE_ANIMATION_TIME));

            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void ProphecyDone()
        {
            m_subProphecyEventHandler = new ProphecyDoneHandler(m_deck, m_discard, m_prophecySlots, StartCoroutine);
            m_subProphecyEventHandler.Execute(OnSubProphecyEventHandled);
            SoundManager.Instance.StopSound(2.5f);
            // Mirrors ProphecyDraw: the tilt returns to zero degrees, or the hand moves back with
            // the opposite offset.
            if (DeviceInfo.Instance.Orientation == Orientation.Landscape)
                StartCoroutine(InclineHandForProphecy(true));
            else
                StartCoroutine(MoveHandFromWindow(m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
        }

        private void OnSubProphecyEventHandled()
        {
            // A finished done handler ends the event by closing the window; a finished draw hands
            // control to the player unless every card is a door.
            if (m_subProphecyEventHandler is ProphecyDoneHandler)
            {
                StartCoroutine(EndProphecyEvent());
            }
            else if (m_subProphecyEventHandler is ProphecyDrawHandler)
            {
                VerifyIfAllDoors();
            }

            // Clearing the field re-enables the glow and drag logic in Update until m_prophecyDone
            // is set.
            if (m_subProphecyEventHandler != null)
            {
                m_subProphecyEventHandler.Dispose();
                m_subProphecyEventHandler = null;
            }
        }

        private void VerifyIfAllDoors()
        {
            // An empty card list counts as all doors.
            bool allDoors = true;
            foreach (CardId card in m_cards)
            {
                if (!CardHelper.IsDoor(card))
                {
                    allDoors = false;
                    break;
                }
            }

            if (allDoors)
            {
                // All-door prophecies skip reordering: dragging is disabled on each card and the
                // event completes immediately.
                foreach (Transform slot in m_prophecySlots)
                {
                    slot.GetChild(0).GetComponent<ProphecyDraggable>().enabled = false;
                }

                EventHandled();
            }
        }

        private IEnumerator EndProphecyEvent()
        {
            // The background fade runs alongside, while the coroutine waits only for the popup to
            // close.
            StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
            yield return StartCoroutine(ClosePopup(m_prophecyPopup, 0.5f));
        }

        private IEnumerator InclineHandForProphecy(bool down)
        {
            Quaternion startRot = m_hand.rotation;
            // Rotates the hand to 7 degrees about z on the way in and back to zero on the way out.
            Quaternion endRot = Quaternion.Euler(0f, 0f, down ? 0f : INCLINATION_VALUE);
            float startTime = Time.time;

            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME))
            {
                // Calculate a time based value.
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME);     

                // With the 1.5-second base time unscaled, 0.75 seconds in gives a fraction of 0.5,
                // halfway between the two rotations.
                m_hand.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                yield return null;
            }
            // The last frame inside the loop usually stops short of 1, so the end rotation is set
            // exactly.
            m_hand.rotation = endRot;
        }
	}
}
