/*
 * Runs the incantation window, in which a set of drawn cards is shown in slots, the player can
 * reorder them, and the cards then go back onto the deck. IncantationHandler builds and positions
 * the popup and its slots, subscribes to game events, then runs two sub-handlers in turn through
 * m_subIncantationEventHandler: a ProphecyDrawHandler that fills the slots, and an
 * IncantationDoneHandler that flips each card face down and moves it onto the deck. Between the
 * two phases, Update keeps the deck glow and card dragging in step with the slot contents. When
 * the done phase reports back, the popup is closed, and Update then fires the window's completion
 * callback.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.MultiResolution;
using Common.MVC;
using Common.Sound;
using Common.Threading;
using Game.Controllers.Base;
using Game.Controllers.Tutorial;
using Game.GameCommon;
using Game.Windows;
using ResourceManagement;
using Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers
{
    /// <summary>
    /// Sub-handler for the closing phase: it takes every card out of the given slots, flips it and
    /// moves it onto the deck one after another, and calls EventHandled once the last card has been
    /// started.
    /// </summary>
    public class IncantationDoneHandler : CardEventHandler
    {
        private const float DRAW_ANIMATION_TIME = 0.7f;
        /// <summary>
        /// Passed with DRAW_ANIMATION_TIME to FireNextDraw, which the loop waits on before it
        /// starts the next card.
        /// </summary>
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;        

        private Transform m_deck;
        private Transform m_discard;
        private Transform m_prophecySlots;
        /// <summary>
        /// When true, the card in the last slot is lifted out of the row and is not sent back to
        /// the deck.
        /// </summary>
        private bool m_unlockDoor;

        public IncantationDoneHandler(Transform deck, Transform discard, Transform prophecySlots, StartCoroutineDelegate startCoroutine, bool unlockDoor)
            : base(startCoroutine)
        {
            m_deck = deck;
            m_discard = discard;
            m_prophecySlots = prophecySlots;
            m_unlockDoor = unlockDoor;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(IncantationDone());
        }

        public override void Update()
        {
        }

        private IEnumerator IncantationDone()
        {
            bool isCardToDiscard = true;
            if (m_unlockDoor)
            {
                // The door card is expected at child 0 of the last slot. It is renamed and
                // reparented to the slots' grandparent, which leaves that slot empty.
                var doorCard = m_prophecySlots.GetChild(m_prophecySlots.childCount - 1).GetChild(0);
                doorCard.name = "DoorToUnlock";
                doorCard.SetParent(m_prophecySlots.parent.parent);
            }

            // Walks the slots from right to left, skipping the emptied door slot. With 4 slots and
            // a door, i takes the values 2, 1 and 0. Without a door it takes 3 down to 0. Every
            // visited slot must hold a card at child 0, or GetChild throws.
            for (int i = m_prophecySlots.childCount - (m_unlockDoor ? 2 : 1); i >= 0; i--)
            {
                var card = m_prophecySlots.GetChild(i).GetChild(0);
                // The flip and the move are started without waiting, so they run together. Only
                // the FireNextDraw delay holds back the next card, which lets the card animations
                // overlap.
                StartCoroutine(SwitchCardSideToBack(card));
                StartCoroutine(MoveCardOnDeck(card, m_deck, DRAW_ANIMATION_TIME, isCardToDiscard));
                yield return StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
            } 

            if (EventHandled != null)
            {
                EventHandled();
            }
        }
    }

    /// <summary>
    /// Top-level handler for the incantation window. It owns the popup and the dark background, and
    /// it decides when the whole event is finished.
    /// </summary>
    public class IncantationHandler : WindowEventHandler
    {
        private const float DRAW_ANIMATION_TIME = 0.7f;
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;
        /// <summary>
        /// Z rotation, in degrees, that the hand is tilted to while the window is open in
        /// landscape.
        /// </summary>
        private const float INCLINATION_VALUE = 7;

        /// <summary>
        /// Cards of this incantation. Its count sets how many slots are built, and its last entry
        /// is the door's slot when a door is present.
        /// </summary>
        private List<CardId> m_cards;
        private Transform m_deck;
        private Transform m_discard;
        private Transform m_hand;
        private Transform m_incantationSlots;
        private Transform m_description;
        private Transform m_incantationPopup;
        private GameObject m_incantationController;

        /// <summary>
        /// Passed on unchanged to ProphecyDrawHandler.
        /// </summary>
        private bool m_isLastCard;
        /// <summary>
        /// Set once the player confirms the order. From then on, Update stops managing the glow and
        /// card dragging.
        /// </summary>
        private bool m_incantationDone;
        private bool m_containsDoorCard;
        /// <summary>
        /// Holds the phase currently running: first the draw handler, then the done handler. It is
        /// null between and after them.
        /// </summary>
        private EventHandler m_subIncantationEventHandler;

        public IncantationHandler(Canvas canvas, Transform deck, Transform discard, Transform hand, List<CardId> cards, bool isLastCard, StartCoroutineDelegate startCoroutine)
            : base(startCoroutine)
        {
            m_canvas = canvas;
            m_deck = deck;
            m_discard = discard;
            m_hand = hand;
            m_cards = cards;
            m_isLastCard = isLastCard;
            // True when any card satisfies CardHelper.IsDoor. This picks the popup prefab, the
            // special last slot and whether IncantationDoneHandler unlocks a door.
            m_containsDoorCard = !(cards.FindIndex(CardHelper.IsDoor) == -1);

            // Just for visuals
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), m_deck.parent.GetSiblingIndex()));
            CreateIncantationPopup();
            // Both subscriptions are removed in Dispose, so Dispose must be called to stop the
            // static events from keeping this handler alive.
            GameEventManager.OnIncantationDone += OnIncantationDone;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            // In the tutorial, an extra ProphecyController object is attached to the popup and the
            // deck.
            if (GameSettings.Instance.IsTutorial)
            {
                CreateIncantationController();
            }
        }

        public override void Dispose()
        {
            GameEventManager.OnIncantationDone -= OnIncantationDone;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            // The popup fade-in and the draw phase start together. The popup was created with
            // alpha 0 in CreateIncantationPopup.
            StartCoroutine(ShowPopup(m_incantationPopup, 0.5f));
            IncantationDraw();
        }

        public override void Update()
        {
            if (m_subEventHandler != null)
            {
                m_subEventHandler.Update();
            }
            if(m_subIncantationEventHandler!=null)
            { 
                m_subIncantationEventHandler.Update();
            }
            // Uses Unity's null comparison, so a destroyed popup also counts as null. Once that
            // happens, the window signals that its animation is done and reports the event as
            // handled.
            if(m_incantationPopup == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    EventHandled();
                }
            }
            else if (m_subIncantationEventHandler == null && !m_incantationDone)
            {
                // With a door present, the deck glows only while the door card is in the last
                // slot. Otherwise any glow is cleared, so the deck cannot be clicked to confirm.
                if (m_containsDoorCard && !LastCardIsTypeOf(CardType.Door))
                {
                    if (Glower.IsSomethingGlowing())
                    {
                        Glower.ClearGlowers();
                    }
                }
                else if (!Glower.IsSomethingGlowing())
                    Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Incantation, null, null);

                // Cards can be dragged only while every slot holds exactly one card, so no second
                // drag starts while a card is out of its slot.
                SetPlayerCanMoveCard(CanPlayerMoveCard());
            }
        }

        /// <summary>
        /// Returns true only when every slot has exactly one child. It also returns true when there
        /// are no slots at all.
        /// </summary>
        private bool CanPlayerMoveCard()
        {
            bool canMove = true;

            foreach (Transform t in m_incantationSlots)
                canMove &= (t.childCount == 1);

            return canMove;
        }

        /// <summary>
        /// Turns raycast hits on or off for the Image of every child that has a ProphecyDraggable,
        /// which is what enables or blocks dragging. It also logs slots that hold two or more
        /// cards.
        /// </summary>
        private void SetPlayerCanMoveCard(bool canMove)
        {
            foreach (Transform t in m_incantationSlots)
            {
                if (t.childCount >= 2)
                    Debug.Log("Incantation Bug: 2 cards share the same slot");

                foreach (Transform card in t)
                {
                    if (card.GetComponent<ProphecyDraggable>() != null)
                    {
                        card.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the card in the last slot. If that slot is empty, it checks the popup's second
        /// child instead, which must then exist or GetChild throws.
        /// </summary>
        private bool LastCardIsTypeOf(CardType cardType)
        {
            bool containsType = false;

            Transform lastSlot = m_incantationSlots.GetChild(m_incantationSlots.childCount - 1);
            if (lastSlot.childCount > 0)
            {
                Transform identifiable = lastSlot.GetChild(0);
                if (identifiable.GetComponent<CardIdentity>() != null && identifiable.GetComponent<CardIdentity>().Identity.Type == cardType)
                {
                    containsType = true;
                }
            }
            else if (m_incantationSlots.parent.GetChild(1).GetComponent<CardIdentity>() != null && m_incantationSlots.parent.GetChild(1).GetComponent<CardIdentity>().Identity.Type == cardType)
                containsType = true;
            else
                containsType = false;

            return containsType;
        }

        private void CreateIncantationPopup()
        {
            // The door and no-door windows are separate prefabs. Both must have the slot row as
            // child 0, and may have a description as child 1.
            GameObject prefab = m_containsDoorCard ? ResourcesManager.Instance.GetPrefabByName("IncantationDoorWindow") : ResourcesManager.Instance.GetPrefabByName("IncantationNoDoorWindow");
            m_incantationPopup = UnityEngine.Object.Instantiate(prefab).transform;
            m_incantationPopup.name = "IncantationWindow";
            m_incantationPopup.SetParent(m_canvas.transform.GetChild(0));
            // The scale is reset after SetParent, because SetParent keeps the world transform and
            // would otherwise leave the canvas scale on the popup.
            m_incantationPopup.localScale = new Vector3(1, 1, 1);

            m_incantationSlots = m_incantationPopup.GetChild(0);

            if (m_incantationPopup.childCount > 1)
                m_description = m_incantationPopup.GetChild(1);

            RectTransform popupRectTransform = m_incantationPopup.GetComponent<RectTransform>();
            // Pivot and anchors at the bottom-right corner, so ProphecyWindowPosition places that
            // corner of the window.
            popupRectTransform.pivot = new Vector2(1, 0);
            popupRectTransform.anchorMin = new Vector2(1, 0);
            popupRectTransform.anchorMax = new Vector2(1, 0);
            popupRectTransform.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            popupRectTransform.position = MultiResolutionConstants.ProphecyWindowPosition;

            RectTransform slotsRectTransform = m_incantationSlots.GetComponent<RectTransform>();
            slotsRectTransform.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            slotsRectTransform.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            slotsRectTransform.offsetMin = new Vector2(0, 0);
            slotsRectTransform.offsetMax = new Vector2(0, 0);

            HorizontalLayoutGroup slotsLayout = m_incantationSlots.GetComponent<HorizontalLayoutGroup>();
            slotsLayout.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            slotsLayout.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            if (m_containsDoorCard)
            {
                // This runs before any slots are instantiated, so child 0 here is a slot that came
                // with the door prefab.
                m_incantationSlots.GetChild(0).localPosition += MultiResolutionConstants.ProphecyLastSlotPositionModifier;
            }

            m_incantationPopup.GetComponent<CanvasRenderer>().SetAlpha(0);

            // Builds one slot per card, named IncantationSlot1 to IncantationSlotN. With a door,
            // the Nth slot is not instantiated. For example, 4 cards give IncantationSlot1 to 3,
            // followed by the prefab's IncantationSlotX, which is moved to the end.
            for (int i = 1; i <= m_cards.Count; ++i)
            {
                string name = string.Format("IncantationSlot{0}", i);
                if (m_containsDoorCard && i == m_cards.Count)
                    SetLastProphecySlot(name);
                else
                    CreateProphecySlot(name);
            }

            // Short rows of three or fewer slots are centred instead of using the prefab's
            // alignment.
            if (m_cards.Count <= 3)
            {
                m_incantationSlots.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
            }
        }

        private void CreateProphecySlot(string name)
        {
            Transform slot = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
            slot.name = name;
            slot.SetParent(m_incantationSlots);
            slot.localScale = new Vector3(1, 1, 1);

            LayoutElement layoutElement = slot.GetComponent<LayoutElement>();
            layoutElement.preferredWidth = MultiResolutionConstants.MediumCardSize.x;
            layoutElement.preferredHeight = MultiResolutionConstants.MediumCardSize.y;
        }

        private void SetLastProphecySlot(string name)
        {
            // The door prefab must have a direct child named IncantationSlotX, otherwise Find
            // returns null and the next line throws.
            Transform lastSlot = m_incantationSlots.Find("IncantationSlotX");
            lastSlot.SetAsLastSibling();
            lastSlot.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.MediumCardSize;
        }

        private void CreateIncantationController()
        {
            m_incantationController = new GameObject();
            m_incantationController.name = "IncantationController";
            // Requires a scene object named Controllers, otherwise GameObject.Find returns null.
            m_incantationController.transform.SetParent(GameObject.Find("Controllers").transform);
            m_incantationController.AddComponent<ProphecyController>().SetComponents(m_canvas, m_incantationPopup, m_deck);
        }

        /// <summary>
        /// Raised when the player confirms the order. It reads the final order from the slots, left
        /// to right, before IncantationDone starts moving the cards away.
        /// </summary>
        private void OnIncantationDone()
        {
            List<CardId> incantationCards = new List<CardId>();
            foreach (Transform child in m_incantationSlots)
            {
                if (child.childCount > 0 && child.GetChild(0).GetComponent<CardIdentity>() != null)
                {
                    incantationCards.Add(child.GetChild(0).GetComponent<CardIdentity>().Identity);
                    // Stops the cards from catching pointer input while they animate back to the
                    // deck.
                    child.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
                }
            }

            GameEventManager.DispatchIncantationReorder(incantationCards);

            // Just for visuals
            Glower.ClearGlowers();
            m_incantationDone = true;

            int siblingIndexOffset = GameSettings.Instance.IsTutorial ? 7 : 6;
            // Places the popup a fixed number of siblings from the end of the canvas root: 6 from
            // the end normally, 7 in the tutorial. With 20 children outside the tutorial, its
            // index becomes 14.
            m_incantationPopup.SetSiblingIndex(m_canvas.transform.GetChild(0).childCount - siblingIndexOffset);
            // Blocks clicks on the discard zone for the rest of the event.
            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            IncantationDone();
        }

        private void IncantationDraw()
        {
            // Until this handler calls OnSubIncantationEventHandled, Update skips the glow and
            // drag logic.
            m_subIncantationEventHandler = new ProphecyDrawHandler(m_deck, m_discard, m_cards, m_incantationSlots, m_isLastCard, StartCoroutine, m_description);
            m_subIncantationEventHandler.Execute(OnSubIncantationEventHandled);

            if (DeviceInfo.Instance.Orientation == Orientation.Landscape)
            {
                // Landscape tilts the hand by INCLINATION_VALUE. Other orientations move it by
                // 0.05 instead, and IncantationDone reverses each of these moves.
                StartCoroutine(InclineHandForIncantation(false));
            }
            else
            {
                StartCoroutine(MoveHandFromWindow(m_hand, 0.05f, INCLINATE_ANIMATION_TIME));
            }

            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void IncantationDone()
        {
            // m_containsDoorCard becomes unlockDoor, so a door card stays out of the deck.
            m_subIncantationEventHandler = new IncantationDoneHandler(m_deck, m_discard, m_incantationSlots, StartCoroutine, m_containsDoorCard);
            m_subIncantationEventHandler.Execute(OnSubIncantationEventHandled);

            SoundManager.Instance.StopSound(2.5f);

            if (DeviceInfo.Instance.Orientation == Orientation.Landscape)
            {
                StartCoroutine(InclineHandForIncantation(true));
            }
            else
            {
                StartCoroutine(MoveHandFromWindow(m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
            }
        }

        private void OnSubIncantationEventHandled()
        {
            // Only the end of the done phase closes the window. The end of the draw phase just
            // clears the sub-handler, which hands control to Update.
            if(m_subIncantationEventHandler is IncantationDoneHandler)
            {
                    StartCoroutine(EndIncantationEvent());
            }
            if (m_subIncantationEventHandler != null)
            {
                m_subIncantationEventHandler.Dispose();
                m_subIncantationEventHandler = null;
            }
        }

        private IEnumerator EndIncantationEvent()
        {
            // The background fades out while the coroutine waits for the popup to close. After
            // that, Update sees the null popup and finishes the event.
            StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
            yield return StartCoroutine(ClosePopup(m_incantationPopup, 0.5f));
        }

        //Incline for incantation window
        private IEnumerator InclineHandForIncantation(bool down)
        {
            Quaternion startRot = m_hand.rotation;
            // Raising the hand tilts it to 7 degrees on Z. Lowering it returns it to 0, whatever
            // the starting rotation was.
            Quaternion endRot = Quaternion.Euler(0, 0, down ? 0 : INCLINATION_VALUE);

            float startTime = Time.time;

            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME))
            {
                // Fraction of the animation elapsed. For example, if the modified time is 1.5 s,
                // then at 0.75 s the hand is halfway between the two rotations.
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(INCLINATE_ANIMATION_TIME);
                m_hand.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                yield return null;
            }

            // The loop's last frame may stop short of 1, so the final rotation is set exactly.
            m_hand.rotation = endRot;
        }
    }
}
