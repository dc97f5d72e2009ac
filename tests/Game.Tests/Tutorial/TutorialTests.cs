/*
 * Plays the guided tutorial with the test acting as the view. The constructor subscribes handlers
 * to the static GameEventManager events. These mirror what a view tracks: the messages shown, the
 * hand, the movable cards, whether the labyrinth and discard pile accept input, the prophecy row
 * and the flow step at each nightmare draw. It then loads the game scene with only the tutorial
 * flag set. The helpers tap messages and dispatch plays and discards only where the mirrored state
 * allows them, so a test fails if the tutorial never enabled that move. Dispose removes every
 * subscription before ending the World.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.EventHandlers;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Tutorial
{
    /// <summary>
    /// The guided tutorial started as the menu starts it: a game scene whose GameManager hands the
    /// match to the tutorial. The test is the view: it taps the messages, reports the windows shown
    /// or closed, and sends the moves the enabled cards and elements allow.
    /// </summary>
    public class TutorialTests : IDisposable
    {
        /// <summary>
        /// Message ids in the order they were first shown. m_read is the index of the next one Tap
        /// acknowledges.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private int m_read;
        private List<CardId> m_dealt;
        private readonly List<CardId> m_hand = new List<CardId>();
        private readonly List<CardId> m_played = new List<CardId>();
        /// <summary>
        /// The cards the tutorial currently lets move. Play, Discard and Movable check against this
        /// list.
        /// </summary>
        private List<CardId> m_movable = new List<CardId>();
        /// <summary>
        /// Both start true and are set by the tutorial's enable events. By message 13 both are off.
        /// </summary>
        private bool m_labyrinth = true;
        private bool m_discardPile = true;
        private List<CardId> m_prophecy;
        /// <summary>
        /// TutorialFlowProgress at the moment each nightmare is drawn. A full run expects 18, 32
        /// and 35.
        /// </summary>
        private readonly List<int> m_nightmareSteps = new List<int>();
        private int m_tutorialDone;
        /// <summary>
        /// Removers collected by Listen and run in Dispose, so no handler outlives this test on the
        /// static events.
        /// </summary>
        private readonly List<Action> m_unsubscribe = new List<Action>();

        public TutorialTests()
        {
            World.Fresh();

            Listen<Action<string, bool>>(a => GameEventManager.OnTutorialMessage += a, a => GameEventManager.OnTutorialMessage -= a,
                (id, previous) => { if (!previous) m_messages.Add(id); });
            Listen<Action<List<CardId>>>(a => GameEventManager.OnDrawHand += a, a => GameEventManager.OnDrawHand -= a,
                ids => { m_dealt = ids; m_hand.AddRange(ids); });
            Listen<Action<CardId>>(a => GameEventManager.OnDraw += a, a => GameEventManager.OnDraw -= a, m_hand.Add);
            Listen<Action<CardId>>(a => GameEventManager.OnDiscardCard += a, a => GameEventManager.OnDiscardCard -= a, id => m_hand.Remove(id));
            Listen<Action<CardId, List<bool>, bool>>(a => GameEventManager.OnNightmareDrawn += a, a => GameEventManager.OnNightmareDrawn -= a,
                (id, conditions, oniverse) => { m_hand.Remove(id); m_nightmareSteps.Add(GameSettings.Instance.TutorialFlowProgress); });
            Listen<Action<bool, List<CardId>>>(a => GameEventManager.OnEnableCardsMovement += a, a => GameEventManager.OnEnableCardsMovement -= a,
                (enable, ids) => m_movable = enable ? m_movable.Union(ids ?? m_hand).ToList() : ids == null ? new List<CardId>() : m_movable.Except(ids).ToList());
            Listen<Action<bool>>(a => GameEventManager.OnEnableLabyrinth += a, a => GameEventManager.OnEnableLabyrinth -= a, on => m_labyrinth = on);
            Listen<Action<bool>>(a => GameEventManager.OnEnableDiscardPile += a, a => GameEventManager.OnEnableDiscardPile -= a, on => m_discardPile = on);
            Listen<Action<List<CardId>>>(a => GameEventManager.OnProphecy += a, a => GameEventManager.OnProphecy -= a, ids => m_prophecy = ids);
            Listen<Action>(a => GameEventManager.OnTutorialIsDone += a, a => GameEventManager.OnTutorialIsDone -= a, () => m_tutorialDone++);

            Host.LoadFirstScene();
            GameSettings settings = GameSettings.Instance;
            // The tutorial flag is set and every other mode flag is cleared before the scene
            // loads, so the scene starts in tutorial mode only.
            settings.SetNewMatchID();
            settings.IsTutorial = true;
            settings.IsTutorialFreePlay = settings.TutorialToFreePlayTransition = false;
            settings.IsGlyphGame = settings.IsCrossroadsGame = settings.IsIntersectionGame = settings.IsOniverseGame = settings.IsScoreAttack = false;
            // The game scene name ends with the device orientation.
            SceneManager.LoadScene("Game" + DeviceInfo.Instance.Orientation);
            Frame();
            // Two frames run the scene's start before any test step.
            Frame();
        }

        public void Dispose()
        {
            // Unsubscribing comes before World.End, while the event targets still exist.
            m_unsubscribe.ForEach(a => a());
            World.End();
        }

        private void Listen<T>(Action<T> add, Action<T> remove, T handler)
        {
            // The same handler instance is captured for the remover, so the later -= matches
            // exactly what += added.
            add(handler);
            m_unsubscribe.Add(() => remove(handler));
        }

        private static void Frame()
        {
            PlayerLoop.Step(Host.FRAME);
        }

        private static IEnumerable<string> Names(IEnumerable<CardId> ids)
        {
            // The twin index is included, so two cards of the same color and type still compare as
            // distinct.
            return ids.Select(id => id.Color + " " + id.Type + " " + id.TwinIndex);
        }

        private static int Step => GameSettings.Instance.TutorialFlowProgress;

        /// <summary>
        /// The most recently first-shown message id, or null before any message.
        /// </summary>
        private string Shown => m_messages.Count > 0 ? m_messages[m_messages.Count - 1] : null;

        /// <summary>
        /// Taps every message shown before this one, until this one is shown.
        /// </summary>
        private void ShowUntil(int message)
        {
            // Example: ShowUntil(13) waits for "GuidedTutorial13Id".
            string id = string.Format("GuidedTutorial{0}Id", message);
            // Each tap resets the frame counter, so a long chain of messages never exhausts the
            // limit. Only 50 frames with no new message end the loop, and the assert then reports
            // the last message seen.
            for (int frame = 0; frame < 50 && Shown != id; frame++)
            {
                Frame();
                // Only an unread message that is not the target is tapped. The target itself is
                // left on screen.
                if (m_read < m_messages.Count && Shown != id)
                {
                    Tap();
                    frame = 0;
                }
            }
            Assert.True(Shown == id, string.Format("{0} is not shown; the last message is {1}", id, Shown));
        }

        /// <summary>
        /// Taps every message up to and including this one.
        /// </summary>
        private void ReadTo(int message)
        {
            ShowUntil(message);
            // Acknowledges the target, then one frame lets the tutorial act on it.
            Tap();
            Frame();
        }

        private void Tap()
        {
            // Acknowledges messages strictly in the order they were shown. Calling it with nothing
            // unread indexes past the list and throws.
            GameEventManager.DispatchEnablePreviousMessageButton(m_messages[m_read++]);
            // Each tap also reports the message window's animation as finished.
            GameEventManager.DispatchWindowAnimationDone();
        }

        /// <summary>
        /// A window the tutorial opened is shown, or one the move ended is closed.
        /// </summary>
        private static void WindowDone()
        {
            GameEventManager.DispatchWindowAnimationDone();
            Frame();
        }

        private CardId Movable(CardColor color, CardType type)
        {
            // Find returns the first match, so with two red suns movable it takes the one that
            // entered m_movable first.
            CardId card = m_movable.Find(id => id.Color == color && id.Type == type);
            Assert.True(card != null, string.Format("no movable {0} {1} at step {2}", color, type, Step));
            return card;
        }

        private void Play(CardColor color, CardType type)
        {
            Assert.True(m_labyrinth);
            CardId card = Movable(color, type);
            // The card moves from the mirrored hand to m_played before dispatch, so the last test
            // can compare m_played with the labyrinth.
            m_hand.Remove(card);
            m_played.Add(card);
            GameEventManager.DispatchPlay(card);
            Frame();
        }

        private void Discard(CardId card)
        {
            // A discard needs both the pile enabled and the card movable.
            Assert.True(m_discardPile && m_movable.Contains(card));
            m_hand.Remove(card);
            GameEventManager.DispatchDiscard(card);
            Frame();
        }

        private void KillWithKey()
        {
            // Takes the blue key from the mirrored hand without checking m_movable.
            GameEventManager.DispatchKillWithKey(m_hand.Find(id => id.Color == CardColor.Blue && id.Type == CardType.Key));
            Frame();
        }

        /// <summary>
        /// The opening moves: the red door by its three cards, then the brown door by its moon, sun
        /// and key in the order given (the tutorial takes any).
        /// </summary>
        private void OpenTheRedAndBrownDoors(params CardType[] brownOrder)
        {
            // The numbers are tutorial message indexes. Each ReadTo acknowledges up to the message
            // after which the next play is allowed.
            ReadTo(14);
            Play(CardColor.Red, CardType.Sun);
            ReadTo(18);
            Play(CardColor.Red, CardType.Moon);
            ReadTo(19);
            Play(CardColor.Red, CardType.Sun);
            ReadTo(24);
            // The brown cards are played in the given order. The two tests pass different orders.
            foreach (CardType type in brownOrder)
            {
                Play(CardColor.Brown, type);
            }
            ReadTo(26);
        }

        [Fact]
        public void TheTutorialDealsItsHandAndTakesOnlyTheMoveItAsksFor()
        {
            // In tutorial mode there is no GameManager instance, and the TutorialManager object
            // runs the match.
            Assert.Null(GameManager.Instance);
            Assert.NotNull(GameObject.Find("TutorialManager").GetComponent<TutorialManager>());
            // The tutorial's fixed opening deal, by color and type.
            Assert.Equal(new[] { "Red Sun", "Green Sun", "Red Moon", "Brown Moon", "Red Sun" }, m_dealt.Select(id => id.Color + " " + id.Type));

            ShowUntil(13);
            // Message 13 shows at step 7 with nothing movable and both zones disabled.
            Assert.Equal(7, Step);
            Assert.Empty(m_movable);
            Assert.False(m_labyrinth || m_discardPile);

            ReadTo(14);
            Assert.Equal(8, Step);
            // At message 14 exactly the dealt red suns are movable, and only the labyrinth takes
            // input.
            Assert.Equal(m_dealt.Where(id => id.Color == CardColor.Red && id.Type == CardType.Sun), m_movable);
            Assert.True(m_labyrinth);
            Assert.False(m_discardPile);

            int held = m_hand.Count;
            // Moves the tutorial did not ask for: a red moon play, a discard and a deck kill. The
            // hand size and the shown message stay the same, so all three were ignored.
            GameEventManager.DispatchPlay(m_dealt[2]);
            GameEventManager.DispatchDiscard(m_dealt[0]);
            GameEventManager.DispatchKillWithDeck();
            Frame();
            Frame();
            Assert.Equal(held, m_hand.Count);
            Assert.Equal("GuidedTutorial14Id", Shown);

            Play(CardColor.Red, CardType.Sun);
            // The asked-for red sun play draws a brown sun into the mirrored hand and shuts input
            // until message 15 is read.
            Assert.Equal("Brown Sun", m_hand[m_hand.Count - 1].Color + " " + m_hand[m_hand.Count - 1].Type);
            Assert.False(m_labyrinth);
            Assert.Empty(m_movable);
            ReadTo(15);
            Assert.Equal(9, Step);
        }

        [Fact]
        public void TheKeyKillsTheFirstNightmareAtTheStepsClickableGlowReads()
        {
            OpenTheRedAndBrownDoors(CardType.Moon, CardType.Sun, CardType.Key);
            // After both doors only two suns are movable.
            Assert.Equal(new[] { CardType.Sun, CardType.Sun }, m_movable.Select(id => id.Type));
            Play(CardColor.Green, CardType.Sun);
            Play(CardColor.Green, CardType.Key);
            // Playing the green key draws the first nightmare, at step 18.
            Assert.Equal(new[] { 18 }, m_nightmareSteps);

            WindowDone();
            ReadTo(35);
            Assert.Equal(19, Step);
            // At step 19 the deck and hand kills are refused: the step and the shown message do
            // not change.
            GameEventManager.DispatchKillWithDeck();
            GameEventManager.DispatchKillWithHand();
            WindowDone();
            Frame();
            Assert.Equal(19, Step);
            Assert.Equal("GuidedTutorial35Id", Shown);

            // Only the key kill advances. The key leaves the hand, which is back to 5 cards at
            // step 20.
            KillWithKey();
            Assert.DoesNotContain(m_hand, id => id.Type == CardType.Key);
            WindowDone();
            ShowUntil(38);
            Assert.Equal(20, Step);
            Assert.Equal(5, m_hand.Count);
        }

        [Fact]
        public void TheTutorialEndsInFreePlayOnTheTableItLeaves()
        {
            // Brown in the order key, moon, sun, which the tutorial also accepts.
            OpenTheRedAndBrownDoors(CardType.Key, CardType.Moon, CardType.Sun);
            Play(CardColor.Green, CardType.Sun);
            Play(CardColor.Green, CardType.Key);
            WindowDone();
            ReadTo(35);
            KillWithKey();
            WindowDone();
            ReadTo(44);
            Play(CardColor.Green, CardType.Sun);
            ReadTo(47);
            Play(CardColor.Red, CardType.Moon);
            ReadTo(48);
            Play(CardColor.Blue, CardType.Sun);
            WindowDone();
            ReadTo(52);
            // Chooses the green door, opened by the key in hand.
            GameEventManager.DispatchUnlockChoice(CardColor.Green, UnlockByKeyFakeTwinIndex.ByKeyInHand);
            Frame();
            WindowDone();
            ReadTo(53);
            Play(CardColor.Blue, CardType.Moon);
            WindowDone();
            ReadTo(55);
            Assert.Equal(33, Step);
            GameEventManager.DispatchKillWithDeck();
            Frame();
            WindowDone();
            ReadTo(60);
            WindowDone();
            ReadTo(62);
            Assert.Equal(36, Step);
            // The mirror is emptied before the kill with the hand, so afterwards m_hand holds only
            // cards drawn by later events.
            m_hand.Clear();
            GameEventManager.DispatchKillWithHand();
            Frame();
            WindowDone();
            ReadTo(67);
            CardId key = m_hand.Find(id => id.Type == CardType.Key);
            // The drawn key is not movable yet, so the first discards take other cards.
            Assert.DoesNotContain(key, m_movable);
            Discard(m_movable[0]);
            ReadTo(69);
            Discard(m_movable[0]);
            ReadTo(70);
            Play(CardColor.Blue, CardType.Sun);
            ReadTo(75);
            Discard(key);
            WindowDone();
            ReadTo(81);
            Assert.Equal(47, Step);
            // OrderBy on a bool puts false first and is stable, so the non-nightmares keep their
            // order and the nightmares go last.
            GameEventManager.DispatchProphecyReorder(m_prophecy.OrderBy(id => id.IsNightmare()).ToList());
            Frame();
            WindowDone();
            ReadTo(82);
            Discard(m_movable[0]);
            ReadTo(84);
            GameEventManager.DispatchGetDiscardPile();
            Frame();
            WindowDone();
            ReadTo(86);
            WindowDone();
            ReadTo(93);
            Frame();
            Frame();

            // Three nightmares, one completion event, free play switched on, the preference and
            // the achievement stored, and the TutorialManager gone.
            Assert.Equal(new[] { 18, 32, 35 }, m_nightmareSteps);
            Assert.Equal(1, m_tutorialDone);
            Assert.False(GameSettings.Instance.IsTutorial);
            Assert.True(GameSettings.Instance.IsTutorialFreePlay);
            Assert.True(UserPreferences.GetTutorialPlayedOrSkipped());
            Assert.Equal(1, PlayerPrefs.GetInt("AchievementCompleteTutorialUnlocked", 0));
            Assert.Null(UnityEngine.Object.FindObjectOfType<TutorialManager>());

            GameState state = GameManager.Instance.GameState;
            Assert.True(state.IsTutorialFreePlay);
            Assert.Equal(FlowState.InitialState, state.Flow);
            // The labyrinth must hold the played cards in the order they were played.
            Assert.Equal(Names(m_played), Names(state.Labyrinth.Select(c => c.ID)));
            // Doors in the order opened: red, brown, green twice, then blue.
            Assert.Equal(new[] { CardColor.Red, CardColor.Brown, CardColor.Green, CardColor.Green, CardColor.Blue }, state.OpenedDoors.Select(c => c.Color));
            Assert.Equal(Names(m_hand).OrderBy(n => n), Names(state.Hand.GetCardIds(HandSlots.SlotType.Standard)).OrderBy(n => n));
            // Every one of the 76 cards must be accounted for: deck, the five hand cards, discard,
            // limbo, labyrinth and opened doors.
            Assert.Equal(76, state.Deck.Count() + 5 + state.DiscardPile.Count + state.Limbo.Count + state.Labyrinth.Count + state.OpenedDoors.Count);
        }
    }
}
