/*
 * Runs a scripted tutorial match as one coroutine, RunTutorial, which shows numbered messages,
 * waits for each to be read, and waits for one allowed move at a time before applying it to its
 * own GameState and dispatching the matching view events. The view reaches it through static
 * GameEventManager events subscribed in Awake; each move handler goes through OnMove, which
 * accepts a move only if its flag is awaited and, when a card list is set, only for a card in that
 * list. Two signals pace the script: a named message followed by a window report marks that
 * message read, and a window report with no named message sets m_windowDone. Cards come in a fixed
 * order because Stack pulls the named kinds out of the shuffled deck onto its top before each
 * draw. At the end the table is copied into a free-play GameState, saved, and this component is
 * replaced by a GameManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Common;
using Common.Tutoral;
using Logic;
using Game.GameCommon;

namespace Game
{
    /// <summary>
    /// The guided tutorial. GameManager hands a tutorial match to it. It deals fixed cards, shows
    /// the GuidedTutorial messages in order, lets the player make only the move a message asks for,
    /// and keeps the table in a GameState with the game's rules. At the end the table goes on as
    /// free play under a GameManager.
    /// TutorialFlowProgress is the step number. ClickableGlow and NightmareHandler read it: a
    /// nightmare is killed with the key at 18/19, with the deck at 32/33 and with the hand at
    /// 35/36, and the prophecy is confirmed at 46/47.
    /// </summary>
    class TutorialManager : MonoBehaviour
    {
        /// <summary>
        /// The moves the view sends. A step waits for some of them and ignores the others.
        /// </summary>
        [Flags]
        private enum Move
        {
            /// <summary>
            /// Powers of two, so PlayOrDiscard can await Play | Discard at once and OnMove tests a
            /// move with a bitwise AND.
            /// </summary>
            None = 0,
            Play = 1,
            Discard = 2,
            KillWithKey = 4,
            KillWithDeck = 8,
            KillWithHand = 16,
            UnlockChoice = 32,
            ProphecyReorder = 64,
            GetDiscardPile = 128
        }

        private GameState m_gameState;

        /// <summary>
        /// None between waits, so a move that arrives while nothing is awaited is dropped by
        /// OnMove.
        /// </summary>
        private Move m_awaited;
        /// <summary>
        /// Null means any card counts, which is the case for the moves that carry no card.
        /// </summary>
        private List<CardId> m_allowedCards;
        private Move m_move;
        private CardId m_moveCard;
        /// <summary>
        /// Written by the unlock choice handler just before OnMove; step 30 reads it.
        /// </summary>
        private CardColor m_moveColor;
        /// <summary>
        /// The order the view sent, kept only when the nightmare is last; ReorderProphecy reads it.
        /// </summary>
        private List<CardId> m_moveOrder;

        // A message is read when its window is closed. The view names the message at the tap, and
        // reports the closed window after it.
        private string m_closingMessage;
        private string m_readMessage;
        /// <summary>
        /// Cleared before each wait that needs a fresh window report: by Popup, by OnMove and once
        /// in step 51.
        /// </summary>
        private bool m_windowDone;

        private void Awake()
        {
            // Static events outlive this component, so each handler added here is removed in
            // OnDestroy; otherwise a destroyed tutorial would keep receiving moves.
            GameEventManager.OnPlay += OnPlayReceived;
            GameEventManager.OnDiscard += OnDiscardReceived;
            GameEventManager.OnKillWithKey += OnKillWithKeyReceived;
            GameEventManager.OnKillWithDeck += OnKillWithDeckReceived;
            GameEventManager.OnKillWithHand += OnKillWithHandReceived;
            GameEventManager.OnUnlockChoice += OnUnlockChoiceReceived;
            GameEventManager.OnProphecyReorder += OnProphecyReorderReceived;
            GameEventManager.OnGetDiscardPile += OnGetDiscardPileReceived;
            GameEventManager.OnIncreaseScore += OnIncreaseScoreReceived;
            GameEventManager.OnEnablePreviousMessageButton += OnEnablePreviousMessageButtonReceived;
            GameEventManager.OnWindowAnimationDone += OnWindowAnimationDoneReceived;
        }

        private void OnDestroy()
        {
            GameEventManager.OnPlay -= OnPlayReceived;
            GameEventManager.OnDiscard -= OnDiscardReceived;
            GameEventManager.OnKillWithKey -= OnKillWithKeyReceived;
            GameEventManager.OnKillWithDeck -= OnKillWithDeckReceived;
            GameEventManager.OnKillWithHand -= OnKillWithHandReceived;
            GameEventManager.OnUnlockChoice -= OnUnlockChoiceReceived;
            GameEventManager.OnProphecyReorder -= OnProphecyReorderReceived;
            GameEventManager.OnGetDiscardPile -= OnGetDiscardPileReceived;
            GameEventManager.OnIncreaseScore -= OnIncreaseScoreReceived;
            GameEventManager.OnEnablePreviousMessageButton -= OnEnablePreviousMessageButtonReceived;
            GameEventManager.OnWindowAnimationDone -= OnWindowAnimationDoneReceived;
        }

        void Start()
        {
            // The coroutine belongs to this component, so Unity stops it when GoToFreePlay
            // destroys the component.
            StartCoroutine(RunTutorial());
        }

        /// <summary>
        /// The steps in message order. Messages 28 and 51 are blank. The view shows 36, 37, 56, 57,
        /// 63 and 64 as hints in the nightmare window, and 68 when the kept key is touched.
        /// </summary>
        private IEnumerator RunTutorial()
        {
            // The step is set before Deal so that anything reading it during the deal already sees
            // step 0.
            SetStep(0);
            Deal();
            yield return ReadAll(1, 2, 3);

            SetStep(1);
            yield return Read(4, GlowerType.Hand);
            yield return Read(5);

            SetStep(2);
            yield return Read(6);

            SetStep(3);
            yield return Read(7, GlowerType.Card, 0);
            yield return Read(8);

            SetStep(4);
            yield return Read(9, GlowerType.Deck);

            SetStep(5);
            yield return Read(10, GlowerType.Labyrinth);

            SetStep(6);
            yield return Read(11, GlowerType.Discard);

            SetStep(7);
            yield return Read(12, GlowerType.AllDoors);
            yield return Read(13);

            SetStep(8);
            yield return Read(14);
            yield return Play(InHand(CardColor.Red, CardType.Sun));
            Draw(CardColor.Brown, CardType.Sun);

            SetStep(9);
            yield return ReadAll(15, 16, 17);

            SetStep(10);
            yield return Read(18);
            yield return Play(InHand(CardColor.Red, CardType.Moon));
            Draw(CardColor.Green, CardType.Key);

            SetStep(11);
            yield return Read(19);
            yield return Play(InHand(CardColor.Red, CardType.Sun));
            Draw(CardColor.Brown, CardType.Key);

            SetStep(12);
            yield return Read(20, GlowerType.AllDoors);

            SetStep(13);
            yield return Read(21, GlowerType.Deck);

            SetStep(14);
            yield return ReadAll(22, 23);

            // Any order of the brown moon, sun and key opens the door; the view refuses a sun after
            // the red sun.
            SetStep(15);
            // Each pass lets any brown card of the hand be played, then draws the next named kind,
            // so the three draws come in this order whatever brown card the player picks.
            yield return Read(24);
            foreach (CardId next in new[] { Kind(CardColor.Green, CardType.Sun), Kind(CardColor.Blue, CardType.Key), Kind(CardColor.Blue, CardType.Sun) })
            {
                yield return Play(InHand(CardColor.Brown, null));
                Draw(next.Color, next.Type);
            }

            SetStep(16);
            yield return Read(25);

            SetStep(17);
            yield return Read(26);
            yield return Play(InHand(CardColor.Green, CardType.Sun));
            Draw(CardColor.Blue, CardType.Moon);
            yield return Play(InHand(CardColor.Green, CardType.Key));

            SetStep(18);
            // Popup clears m_windowDone before drawing the nightmare, so only the report of the
            // nightmare window ends this wait.
            yield return Popup(DrawNightmare);
            yield return ReadAll(27, 29);
            yield return Read(30, GlowerType.NightmareButton, 0);
            yield return Read(31, GlowerType.NightmareButton, 1);
            yield return Read(32, GlowerType.NightmareButton, 2);
            yield return Read(33, GlowerType.NightmareButton, 3);
            yield return Read(34, GlowerType.Limbo);

            SetStep(19);
            yield return Read(35);
            // Only the blue keys of the regular slots are accepted as the key that kills this
            // nightmare.
            yield return Kill(Move.KillWithKey, InHand(CardColor.Blue, CardType.Key));

            SetStep(20);
            Draw(CardColor.Red, CardType.Moon);
            Draw(CardColor.Blue, CardType.Sun);
            yield return Read(38);

            SetStep(21);
            yield return ReadAll(39, 40);

            SetStep(22);
            yield return ReadAll(41, 42);

            SetStep(23);
            yield return Read(43, GlowerType.NightmareCounter);

            SetStep(24);
            yield return Read(44);
            yield return Play(InHand(CardColor.Green, CardType.Sun));
            Draw(CardColor.Green, CardType.Key);

            SetStep(25);
            yield return Read(45);

            SetStep(26);
            yield return Read(46);

            SetStep(27);
            yield return Read(47);
            yield return Play(InHand(CardColor.Red, CardType.Moon));
            Draw(CardColor.Brown, CardType.Sun);

            SetStep(28);
            yield return Read(48);
            yield return Play(InHand(CardColor.Blue, CardType.Sun));

            SetStep(29);
            yield return Popup(DrawDoorToUnlock);
            yield return Read(49);

            SetStep(30);
            yield return ReadAll(50, 52);
            TutorialSimplifier.EnableElement(GameElement.UnlockChoiceDoor);
            // The unlock choice handler drops a choice with no colour, so this wait ends only with
            // a real key colour in m_moveColor.
            yield return Await(Move.UnlockChoice);
            // The code dispatches the entry at index 1 as a discarded card and the entry at index
            // 0 as the unlocked door.
            List<CardId> doorAndKey = m_gameState.UnlockDoorByKey(m_moveColor, false);
            GameEventManager.DispatchDiscardCard(doorAndKey[1]);
            GameEventManager.DispatchUnlockFromKey(doorAndKey[0]);
            m_gameState.SetFlow(FlowState.InitialState);
            Draw(CardColor.Red, CardType.Sun);
            Draw(CardColor.Green, CardType.Moon);
            // OnMove cleared m_windowDone when the choice arrived, so this waits for the window
            // that closes after the choice.
            yield return WindowDone();

            SetStep(31);
            yield return Read(53);
            yield return Play(InHand(CardColor.Blue, CardType.Moon));

            SetStep(32);
            yield return Popup(DrawNightmare);
            yield return Read(54);

            SetStep(33);
            yield return Read(55);
            // No card list is given, so any kill with the deck counts.
            yield return Kill(Move.KillWithDeck);

            SetStep(34);
            yield return Read(58, GlowerType.Discard);
            yield return ReadAll(59, 60);

            SetStep(35);
            yield return Popup(DrawNightmare);
            yield return Read(61);

            SetStep(36);
            yield return Read(62);
            yield return Kill(Move.KillWithHand);

            SetStep(37);
            yield return Read(65);

            SetStep(38);
            yield return Read(66);

            SetStep(39);
            // Taken before the discards so the same key stays excluded by InHandBut in steps 39
            // and 40 and can be discarded in step 45.
            CardId keptKey = InHand(CardColor.Green, CardType.Key)[0];
            // Message 68 is attached to the kept key while the player discards around it, and
            // detached after step 40.
            TutorialSimplifier.AttachMessageToCard(keptKey, MessageId(68));
            yield return Read(67);
            yield return Discard(InHandBut(keptKey));
            Draw(CardColor.Brown, CardType.Sun);

            SetStep(40);
            yield return Read(69);
            yield return Discard(InHandBut(keptKey));
            Draw(CardColor.Blue, CardType.Sun);
            TutorialSimplifier.DetachMessageFromCard(keptKey);

            SetStep(41);
            yield return Read(70);
            yield return Play(InHand(CardColor.Blue, CardType.Sun));
            Draw(CardColor.Green, CardType.Moon);

            SetStep(42);
            yield return Read(71, GlowerType.AllDoors);

            SetStep(43);
            yield return Read(72, GlowerType.NightmareCounter);

            SetStep(44);
            yield return ReadAll(73, 74);

            SetStep(45);
            yield return Read(75);
            yield return Discard(new List<CardId> { keptKey });

            SetStep(46);
            yield return Popup(StartProphecy);
            yield return ReadAll(76, 77, 78, 79, 80);

            SetStep(47);
            yield return Read(81);
            TutorialSimplifier.EnableElement(GameElement.Prophecy);
            // Only an order with the nightmare last reaches OnMove, as the prophecy handler
            // filters the others out.
            yield return Await(Move.ProphecyReorder);
            ReorderProphecy(m_moveOrder);
            yield return WindowDone();

            SetStep(48);
            // After the reorder the first card of the chosen order is on top of the deck, so this
            // draw gives that card and the next DrawTop gives the second.
            DrawTop();
            yield return Read(82);
            // Any regular-slot card may be played or discarded here; m_move tells which one the
            // player did.
            yield return PlayOrDiscard();
            DrawTop();

            SetStep(49);
            yield return Read(83, GlowerType.Discard);

            SetStep(50);
            yield return Read(84);
            TutorialSimplifier.EnableElement(GameElement.DiscardPileClick);
            yield return Await(Move.GetDiscardPile);
            TutorialSimplifier.DisableElement(GameElement.DiscardPileClick);
            // OnMove cleared m_windowDone when the pile was asked for, so this waits for the pile
            // window reported after that request.
            yield return WindowDone();

            SetStep(51);
            TutorialSimplifier.DisableElement(GameElement.DiscardBackArrow);
            yield return ReadAll(85, 86);
            // Drops any window report that came while 85 and 86 were read, so the next wait ends
            // only with a report after the back arrow is enabled.
            m_windowDone = false;
            TutorialSimplifier.EnableElement(GameElement.DiscardBackArrow);
            yield return WindowDone();

            SetStep(52);
            yield return ReadAll(87, 88);

            SetStep(53);
            yield return ReadAll(89, 90);

            SetStep(54);
            yield return ReadAll(91, 92);

            SetStep(55);
            yield return Read(93);
            // Runs on the same frame as the read of message 93; GoToFreePlay destroys this
            // component, which ends the coroutine.
            GoToFreePlay();
        }

        private void SetStep(int step)
        {
            // Set before the step's first message is shown, so readers of the step see the new
            // number while that message is up.
            GameSettings.Instance.TutorialFlowProgress = step;
        }

        private static string MessageId(int message)
        {
            // Message 68 gives "GuidedTutorial68Id"; Read compares the view's report with this
            // same string.
            return string.Format("GuidedTutorial{0}Id", message);
        }

        /// <summary>
        /// Shows a message, with a glow while it is shown, and waits until it is read.
        /// </summary>
        private IEnumerator Read(int message, GlowerType? glow = null, int? index = null)
        {
            string id = MessageId(message);
            if (glow.HasValue)
            {
                TutorialSimplifier.ShowGlow(glow.Value, index);
            }
            // Cleared first, so a report for an earlier message cannot end this wait; only the
            // report naming this id does.
            m_readMessage = null;
            TutorialSimplifier.ShowMessage(id);
            // String equality compares values, so the id reported by the view matches even as a
            // different string instance.
            while (m_readMessage != id)
            {
                yield return null;
            }
            if (glow.HasValue)
            {
                TutorialSimplifier.HideGlow();
                // Clearing a glow on hand cards lets them move again.
                if (glow.Value == GlowerType.Hand || glow.Value == GlowerType.Card)
                {
                    // Done after HideGlow, so the hand is frozen again before the next step allows
                    // any card.
                    TutorialSimplifier.DisableCardsMovement();
                }
            }
        }

        private IEnumerator ReadAll(params int[] messages)
        {
            foreach (int message in messages)
            {
                yield return Read(message);
            }
        }

        /// <summary>
        /// Opens a window (a nightmare, a door to unlock, a prophecy) and waits until it is shown.
        /// </summary>
        private IEnumerator Popup(Action open)
        {
            // Cleared before open runs, in case open makes the view report the window at once.
            m_windowDone = false;
            open();
            yield return WindowDone();
        }

        private IEnumerator WindowDone()
        {
            while (!m_windowDone)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Waits for one of these moves; with cards, only a move of one of them counts.
        /// </summary>
        private IEnumerator Await(Move moves, List<CardId> cards = null)
        {
            // m_move is cleared before m_awaited is set, so the loop cannot end on the move of an
            // earlier wait.
            m_move = Move.None;
            m_allowedCards = cards;
            m_awaited = moves;
            while (m_move == Move.None)
            {
                yield return null;
            }
        }

        private void OnMove(Move move, CardId card)
        {
            // With no card list any card passes; with a list the card must equal one of its
            // entries, so a move of another card leaves the wait running.
            if ((m_awaited & move) == 0 || (m_allowedCards != null && !m_allowedCards.Exists(c => c == card)))
                return;

            // Clearing the awaited flags makes a second report of the same move before the next
            // Await a no-op.
            m_awaited = Move.None;
            m_move = move;
            m_moveCard = card;
            // A window closes after these moves; only a report after the move counts.
            m_windowDone = false;
        }

        private IEnumerator Play(List<CardId> cards)
        {
            // Only the given cards may move and only the labyrinth is open until the play arrives;
            // Forbid then closes both again before the state is updated.
            Allow(cards, GameElement.Labyrinth);
            yield return Await(Move.Play, cards);
            Forbid(GameElement.Labyrinth);
            PlayCard(m_moveCard);
        }

        private IEnumerator Discard(List<CardId> cards)
        {
            Allow(cards, GameElement.DiscardPile);
            yield return Await(Move.Discard, cards);
            Forbid(GameElement.DiscardPile);
            DiscardCard(m_moveCard);
        }

        private IEnumerator PlayOrDiscard()
        {
            // Taken before the wait, so only cards in the regular slots at this moment can be
            // played or discarded.
            List<CardId> hand = m_gameState.Hand.GetCardIds(HandSlots.SlotType.Standard);
            Allow(hand, GameElement.Labyrinth);
            TutorialSimplifier.EnableElement(GameElement.DiscardPile);
            yield return Await(Move.Play | Move.Discard, hand);
            Forbid(GameElement.Labyrinth);
            TutorialSimplifier.DisableElement(GameElement.DiscardPile);
            if (m_move == Move.Play)
            {
                PlayCard(m_moveCard);
            }
            else
            {
                DiscardCard(m_moveCard);
            }
        }

        private void Allow(List<CardId> cards, GameElement element)
        {
            // All movement is disabled first, so cards allowed by an earlier step do not stay
            // movable.
            TutorialSimplifier.DisableCardsMovement();
            TutorialSimplifier.EnableCardsMovement(cards);
            TutorialSimplifier.EnableElement(element);
        }

        private void Forbid(GameElement element)
        {
            TutorialSimplifier.DisableElement(element);
            TutorialSimplifier.DisableCardsMovement();
        }

        /// <summary>
        /// Lets the player resolve the nightmare in the way asked, then waits until its window is
        /// closed. The nightmare goes to the discard pile.
        /// </summary>
        private IEnumerator Kill(Move kill, List<CardId> keys = null)
        {
            TutorialSimplifier.EnableElement(GameElement.NightmareComponents);
            yield return Await(kill, keys);
            switch (kill)
            {
                case Move.KillWithKey:
                    // The key card chosen is discarded in the state and the view, the hand slots
                    // are recounted, and the card RemoveInvalidCardFromHand returns goes to the
                    // discard pile.
                    m_gameState.DiscardCard(m_moveCard);
                    GameEventManager.DispatchDiscardCard(m_moveCard);
                    GameEventManager.DispatchRecalculateHandSlots(m_gameState.Hand.CountMax());
                    m_gameState.DiscardPile.Add(m_gameState.RemoveInvalidCardFromHand());
                    break;
                case Move.KillWithDeck:
                    // These five kinds are put on top so DiscardCardsFromTopOfDeck(5) removes
                    // exactly them, in this order.
                    Stack(Kind(CardColor.Red, CardType.Moon), Kind(CardColor.Brown, CardType.Sun), Kind(CardColor.Red, CardType.Door),
                          Kind(CardColor.Green, CardType.Sun), Kind(CardColor.Blue, CardType.Moon));
                    foreach (Card card in m_gameState.DiscardCardsFromTopOfDeck(5))
                    {
                        // Locations that are not dead ends are shown going to the discard pile;
                        // every other card is shown going to limbo.
                        if (card.IsLocation() && !card.IsDeadEnd())
                        {
                            GameEventManager.DispatchDrawToDiscard(card.ID);
                        }
                        else
                        {
                            GameEventManager.DispatchDrawToLimbo(card.ID);
                        }
                    }
                    m_gameState.DiscardPile.Add(m_gameState.RemoveInvalidCardFromHand());
                    break;
                case Move.KillWithHand:
                    // The view discards the hand on this move by itself; a new hand of locations
                    // follows, then the limbo goes back into the deck.
                    m_gameState.DiscardHand();
                    // Five draws refill the hand with these kinds in this order before the limbo
                    // is returned to the deck.
                    Draw(CardColor.Green, CardType.Key);
                    Draw(CardColor.Red, CardType.Sun);
                    Draw(CardColor.Brown, CardType.Moon);
                    Draw(CardColor.Red, CardType.Moon);
                    Draw(CardColor.Green, CardType.Sun);
                    // The view is told once per card moved from limbo, then the deck is shuffled
                    // so the returned cards are mixed in.
                    int amount = m_gameState.AddLimboInDeck();
                    for (int i = 0; i < amount; i++)
                    {
                        GameEventManager.DispatchAddLimboInDeck();
                    }
                    ShuffleDeck();
                    break;
            }
            // The flow is reset before the window wait, so the state is out of the nightmare flow
            // whatever kill was made.
            m_gameState.SetFlow(FlowState.InitialState);
            yield return WindowDone();
        }

        private void Deal()
        {
            m_gameState = new GameState(GameSettings.Instance.MatchID, true, false, false, false, false, false, false);

            GameEventManager.DispatchScoreCount(m_gameState.Score);
            // Counts are sent before the shuffle and the stacking; both only reorder the deck, so
            // the counts still hold.
            GameEventManager.DispatchDeckCount(m_gameState.Deck.Count());
            GameEventManager.DispatchNightmareCount(m_gameState.Deck.CountNightmares());
            GameEventManager.DispatchDeadEndCount(m_gameState.Deck.CountDeadEnds());

            m_gameState.Deck.Shuffle();
            // These five kinds are on top of the shuffled deck when InitialDraw runs.
            Stack(Kind(CardColor.Red, CardType.Sun), Kind(CardColor.Green, CardType.Sun), Kind(CardColor.Red, CardType.Moon),
                  Kind(CardColor.Brown, CardType.Moon), Kind(CardColor.Red, CardType.Sun));
            GameEventManager.DispatchDrawHand(m_gameState.InitialDraw());
            m_gameState.SetFlow(FlowState.InitialState);

            // Every card and drop target starts closed; each step opens only what its move needs.
            TutorialSimplifier.DisableCardsMovement();
            TutorialSimplifier.DisableElement(GameElement.Labyrinth);
            TutorialSimplifier.DisableElement(GameElement.DiscardPile);
            TutorialSimplifier.DisableElement(GameElement.DiscardPileClick);
        }

        private static CardId Kind(CardColor color, CardType type)
        {
            return new CardId(color, type);
        }

        /// <summary>
        /// Puts a card of each kind on top of the deck, the first kind on the very top. The deck is
        /// shuffled otherwise, so the cards the tutorial does not name come at random.
        /// </summary>
        private void Stack(params CardId[] kinds)
        {
            List<Card> cards = m_gameState.Deck.cardList;
            // Kinds are moved from last to first, so the first kind ends up on top; with five
            // kinds, the pass for the last kind searches the whole list and the pass for the first
            // skips the last four entries.
            for (int i = kinds.Length - 1; i >= 0; i--)
            {
                int stacked = kinds.Length - 1 - i;
                // Each kind must still be in the searched part of the list: FindIndex gives -1
                // otherwise, and cards[-1] throws ArgumentOutOfRangeException.
                int index = cards.FindIndex(0, cards.Count - stacked, c => c.Color == kinds[i].Color && c.ID.Type == kinds[i].Type);
                Card card = cards[index];
                cards.RemoveAt(index);
                m_gameState.Deck.AddTop(card);
            }
        }

        private void Draw(CardColor color, CardType type)
        {
            Stack(Kind(color, type));
            DrawTop();
        }

        private void DrawTop()
        {
            GameEventManager.DispatchDraw(m_gameState.DrawCard().ID);
        }

        private void DrawNightmare()
        {
            // The nightmare kind has no colour, so CardColor.None is what Stack matches on.
            Stack(Kind(CardColor.None, CardType.Nightmare));
            Card nightmare = m_gameState.DrawCard();
            GameEventManager.DispatchDraw(nightmare.ID);
            GameEventManager.DispatchNightmareDrawn(nightmare.ID, m_gameState.GetNightmareResolutions(), false);
            m_gameState.SetFlow(FlowState.NightmareState);
        }

        /// <summary>
        /// The second green door comes while the green key is in hand.
        /// </summary>
        private void DrawDoorToUnlock()
        {
            Stack(Kind(CardColor.Green, CardType.Door));
            CardId door = m_gameState.DrawCard().ID;
            UnlockChoiceColors colors = new UnlockChoiceColors();
            // The four lists differ by slot type and by the last argument passed as true; all are
            // sent to the view with the door.
            colors.unlockableColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Standard);
            colors.treasuredColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Treasure);
            colors.chromaticColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Standard, true);
            colors.treasuredChromaticColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(door, HandSlots.SlotType.Treasure, true);
            GameEventManager.DispatchChooseToUnlock(door, colors);
            m_gameState.SetFlow(FlowState.UnlockDoorState);
        }

        /// <summary>
        /// The five cards of the prophecy: a nightmare among four locations.
        /// </summary>
        private void StartProphecy()
        {
            Stack(Kind(CardColor.Red, CardType.Sun), Kind(CardColor.Brown, CardType.Moon), Kind(CardColor.None, CardType.Nightmare),
                  Kind(CardColor.Green, CardType.Sun), Kind(CardColor.Red, CardType.Sun));
            List<CardId> ids = new List<CardId>();
            // The five stacked kinds are on top of the deck when DrawTop5Cards runs.
            foreach (Card card in m_gameState.Deck.DrawTop5Cards())
            {
                m_gameState.Prophecy.Add(card);
                ids.Add(card.ID);
            }
            GameEventManager.DispatchProphecy(ids);
            m_gameState.SetFlow(FlowState.ProphecyState);
        }

        /// <summary>
        /// The last card of the order is discarded; the others go back on the deck, the first one
        /// on top.
        /// </summary>
        private void ReorderProphecy(List<CardId> order)
        {
            // With an order A, B, C, D, N, the nightmare N is discarded and the loop adds D, C, B
            // then A on top, so A is drawn first.
            Card discarded = m_gameState.Prophecy.Find(c => c.ID == order[order.Count - 1]);
            m_gameState.Prophecy.Remove(discarded);
            m_gameState.DiscardPile.Add(discarded);
            for (int i = order.Count - 2; i >= 0; i--)
            {
                m_gameState.Deck.AddTop(m_gameState.Prophecy.Find(c => c.ID == order[i]));
            }
            // The prophecy is emptied after its cards are placed, so no card stays in it when the
            // flow goes back to InitialState.
            m_gameState.Prophecy.Clear();
            m_gameState.SetFlow(FlowState.InitialState);
        }

        private void PlayCard(CardId id)
        {
            m_gameState.PlayCard(id);
            // The turn is counted for each play and each discard, and carries over into free play.
            m_gameState.Turn++;
            if (m_gameState.LabyrinthHasThirdCardInARow())
            {
                // Only the first colour returned by GetMatchColors is used, both as the match
                // colour and as the door colour, and the deck is shuffled after the unlock.
                CardColor color = m_gameState.GetMatchColors()[0];
                GameEventManager.DispatchUnlockFromDeck(m_gameState.UnlockDoorByLabyrinth(color, color).ID);
                ShuffleDeck();
            }
        }

        private void DiscardCard(CardId id)
        {
            m_gameState.DiscardCard(id);
            m_gameState.Turn++;
            // The view recounts its slots after every discard, using the maximum the hand now
            // allows.
            GameEventManager.DispatchRecalculateHandSlots(m_gameState.Hand.CountMax());
        }

        private void ShuffleDeck()
        {
            m_gameState.Deck.Shuffle();
            GameEventManager.DispatchShuffleDeck();
        }

        /// <summary>
        /// The cards of the regular slots of this colour (and type, if given).
        /// </summary>
        private List<CardId> InHand(CardColor color, CardType? type)
        {
            // A null type matches every type, so step 15 can offer all brown cards at once.
            return m_gameState.Hand.GetCardIds(HandSlots.SlotType.Standard).FindAll(id => id.Color == color && (type == null || id.Type == type));
        }

        private List<CardId> InHandBut(CardId kept)
        {
            return m_gameState.Hand.GetCardIds(HandSlots.SlotType.Standard).FindAll(id => id != kept);
        }

        /// <summary>
        /// The table goes on as free play: a GameManager resumes a free-play match of it.
        /// </summary>
        private void GoToFreePlay()
        {
            // Everything the tutorial locked is opened before the GameManager takes over.
            TutorialSimplifier.EnableAllElements();
            TutorialSimplifier.EnableCardsMovement();

            GameSettings.Instance.IsTutorial = false;
            GameSettings.Instance.IsTutorialFreePlay = true;
            GameSettings.Instance.TutorialToFreePlayTransition = true;

            // The new state is cleared of its own deck and filled from the tutorial table; the
            // hand is copied slot by slot, all MAX_TOTAL_HAND_SIZE entries.
            GameState freePlay = new GameState(m_gameState.MatchID, false, true, false, false, false, false, false);
            freePlay.Deck.cardList.Clear();
            freePlay.Deck.cardList.AddRange(m_gameState.Deck.cardList);
            Array.Copy(m_gameState.Hand.cardArray, freePlay.Hand.cardArray, Hand.MAX_TOTAL_HAND_SIZE);
            freePlay.DiscardPile.AddRange(m_gameState.DiscardPile);
            freePlay.Limbo.AddRange(m_gameState.Limbo);
            freePlay.Labyrinth.AddRange(m_gameState.Labyrinth);
            freePlay.OpenedDoors.AddRange(m_gameState.OpenedDoors);
            freePlay.IncreaseScore(m_gameState.Score);
            freePlay.Turn = m_gameState.Turn;
            freePlay.SetFlow(FlowState.InitialState);
            // The match is saved before the GameManager is added, so the GameManager can resume it
            // from the save.
            SaveLoadGame.SaveGame(freePlay);

            AchievementsManager.Instance.UnlockAchievement(AchievementType.CompleteTutorial);
            UserPreferences.SetTutorialPlayedOrSkipped(true);
            GameEventManager.DispatchTutorialIsDone();

            gameObject.AddComponent<GameManager>();
            // Only this component is destroyed, not the GameObject, so the GameManager added above
            // stays on it; OnDestroy removes the handlers.
            Destroy(this);
        }

        private void OnPlayReceived(CardId id)
        {
            OnMove(Move.Play, id);
        }

        private void OnDiscardReceived(CardId id)
        {
            OnMove(Move.Discard, id);
        }

        private void OnKillWithKeyReceived(CardId id)
        {
            OnMove(Move.KillWithKey, id);
        }

        private void OnKillWithDeckReceived()
        {
            OnMove(Move.KillWithDeck, null);
        }

        private void OnKillWithHandReceived()
        {
            OnMove(Move.KillWithHand, null);
        }

        private void OnUnlockChoiceReceived(CardColor preferredKeyColor, Game.EventHandlers.UnlockByKeyFakeTwinIndex twinIndex)
        {
            // A choice with no key colour is ignored, so step 30 keeps waiting.
            if (preferredKeyColor == CardColor.None)
                return;

            m_moveColor = preferredKeyColor;
            OnMove(Move.UnlockChoice, null);
        }

        /// <summary>
        /// Only the order that discards the nightmare, as message 81 asks.
        /// </summary>
        private void OnProphecyReorderReceived(List<CardId> cardIds)
        {
            // The last card of the order is the one ReorderProphecy discards, so only an order
            // that puts the nightmare last is accepted.
            if (!cardIds[cardIds.Count - 1].IsNightmare())
                return;

            m_moveOrder = cardIds;
            OnMove(Move.ProphecyReorder, null);
        }

        /// <summary>
        /// The discard pile is shown whenever it is asked for, as in a match.
        /// </summary>
        private void OnGetDiscardPileReceived()
        {
            // Counts as a move only while step 50 awaits it; the pile is shown either way.
            OnMove(Move.GetDiscardPile, null);

            List<CardId> discardPile = new List<CardId>();
            foreach (Card c in m_gameState.DiscardPile)
            {
                // Entries whose type is None are left out of the list sent to the view.
                if (c.ID.Type != CardType.None)
                {
                    discardPile.Add(c.ID);
                }
            }
            GameEventManager.DispatchShowDiscardPile(discardPile);
        }

        private void OnIncreaseScoreReceived(int amount)
        {
            // Score reports are applied at every step, not only while a move is awaited, so the
            // total carried into free play includes them all.
            m_gameState.IncreaseScore(amount);
        }

        private void OnEnablePreviousMessageButtonReceived(string id)
        {
            m_closingMessage = id;
        }

        private void OnWindowAnimationDoneReceived()
        {
            // A report that follows a named message marks that message read and does not count as
            // a window done.
            if (m_closingMessage != null)
            {
                m_readMessage = m_closingMessage;
                m_closingMessage = null;
            }
            else
            {
                m_windowDone = true;
            }
        }
    }
}
