/*
 * Each test starts a match, then uses DrawNightmare to hold four chosen cards and draw a nightmare
 * into the free standard slot, leaving the match at the nightmare choice. One resolution event is
 * then dispatched without stepping frames. The test checks where the nightmare and the cards spent
 * on it went: discard pile, limbo, hand or rallied denizens. It also checks the achievement data
 * and that the flow has moved on. The m_nightmare field carries the drawn card from DrawNightmare
 * to the asserts of the same test.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.GameFlow
{
    /// <summary>
    /// A nightmare drawn into a hand of four, and each way the nightmare window offers to resolve
    /// it.
    /// </summary>
    public class NightmareTests : GameFlowTest
    {
        /// <summary>
        /// Set by DrawNightmare and only valid after it has run in the current test.
        /// </summary>
        private Card m_nightmare;

        /// <summary>
        /// Must run after NewGame, since Hold and Take work on the current state. Hold sends the
        /// standard slots to the deck bottom before holding the given cards, so passing four leaves
        /// one slot for the nightmare put on top. The flow assert makes each test start from the
        /// nightmare choice.
        /// </summary>
        private void DrawNightmare(params Card[] hand)
        {
            Hold(hand);
            m_nightmare = Take(CardColor.None, CardType.Nightmare);
            OnTop(m_nightmare);
            Host.Run(2);
            Assert.Equal(FlowState.NightmareState, State.Flow);
        }

        [Fact]
        public void NightmareIsResolvedWithAKey()
        {
            NewGame();
            Card key = Take(CardColor.Blue, CardType.Key);
            DrawNightmare(key, Take(CardColor.Red, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            // The first argument is the nightmare's id, followed by a list of five flags and
            // false. The flags here differ from the mirror test, where no key is held and a mirror
            // is rallied.
            Assert.Equal(new object[] { m_nightmare.ID, new List<bool> { true, false, true, true, false }, false },
                         Sent(nameof(GameEventManager.OnNightmareDrawn)).Single());
            Assert.Same(m_nightmare.ID, Sent(nameof(GameEventManager.OnDraw)).Single()[0]);

            // The key is discarded before the nightmare, and the hand is left with the three other
            // held cards until a frame runs.
            GameEventManager.DispatchKillWithKey(key.ID);

            Assert.Equal(new[] { key, m_nightmare }, State.DiscardPile);
            Assert.Same(key.ID, Sent(nameof(GameEventManager.OnDiscardCard)).Single()[0]);
            Assert.False(State.Hand.HasNightmare());
            Assert.Equal(3, State.Hand.Count());
            Assert.Equal(1, State.AchievementsHelpfulData.CardsFedToNightmares);
            Assert.True(State.AchievementsHelpfulData.ResolvedWithKey);
            Assert.Equal(FlowState.InitialState, State.Flow);
            Host.Run(1);
            // The resumed pile is compared by card text, because the resumed match is rebuilt from
            // the save and its card objects are not the ones discarded here.
            Assert.Equal(new[] { key.ToString(), m_nightmare.ToString() }, LeaveAndContinue().DiscardPile.Select(c => c.ToString()));
        }

        [Fact]
        public void NightmareIsResolvedWithAnOpenedDoorSentToLimbo()
        {
            NewGame();
            Card red = Take(CardColor.Red, CardType.Door);
            Card blue = Take(CardColor.Blue, CardType.Door);
            // Both doors are marked opened directly, so they are the doors available to spend.
            State.OpenedDoors.AddRange(new[] { red, blue });
            DrawNightmare(Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));

            // Only the chosen blue door goes to limbo. The red one stays opened, and the nightmare
            // alone reaches the discard pile.
            GameEventManager.DispatchKillWithDoor(blue.ID);

            Assert.Equal(new List<Card> { red }, State.OpenedDoors);
            Assert.Contains(blue, State.Limbo);
            Assert.Equal(new[] { m_nightmare }, State.DiscardPile);
            Assert.Same(blue.ID, Sent(nameof(GameEventManager.OnDiscardDoorToLimbo)).Single()[0]);
            Assert.False(State.Hand.HasNightmare());
            Assert.True(State.AchievementsHelpfulData.ResolvedWithDoor);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void NightmareIsResolvedWithTheHandWhichIsDealtAgain()
        {
            NewGame(oniverse: true);
            Card treasure = Take(CardColor.Red, CardType.Moon);
            // With oniverse on, the treasure sits past the standard slots, and the hand discard
            // below leaves it there.
            State.Hand.AddTreasureCardInHand(treasure);
            Card[] hand = { Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun) };
            Card door = Take(CardColor.Green, CardType.Door);
            // Six cards hold one door. After the hand is discarded, the refill sends the door to
            // limbo, so the five other cards fill the hand in drawn order.
            Card[] next = { Take(CardColor.Blue, CardType.Moon), door, Take(CardColor.Green, CardType.Moon), Take(CardColor.Brown, CardType.Moon),
                            Take(CardColor.Red, CardType.Key), Take(CardColor.Blue, CardType.Key) };
            DrawNightmare(hand);
            // Put on top only after the nightmare is drawn, so these cards stay for the refill.
            OnTop(next);

            GameEventManager.DispatchKillWithHand();

            Assert.Equal(hand.Append(m_nightmare), State.DiscardPile);
            Assert.Same(treasure, State.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Equal(4, State.AchievementsHelpfulData.CardsFedToNightmares);
            Assert.True(State.AchievementsHelpfulData.ResolvedWithHand);
            // The four held cards and then the nightmare are discarded, counted as four cards fed,
            // and the flow waits in FillHandState for the refill.
            Assert.Equal(FlowState.FillHandState, State.Flow);

            // The test steps eight frames here, after which the refill has finished.
            Host.Run(8);

            Assert.Equal(next.Where(c => c != door).Select(c => c.ID), State.Hand.GetCardIds(HandSlots.SlotType.Hand));
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnSendCardToLimbo)).Single()[0]);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void NightmareIsResolvedWithTheTopFiveOfTheDeck()
        {
            NewGame(crossroads: true);
            Card sun = Take(CardColor.Red, CardType.Sun);
            Card deadEnd = Take(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads);
            Card door = Take(CardColor.Red, CardType.Door);
            Card nightmare = Take(CardColor.None, CardType.Nightmare);
            Card crossroad = Take(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads);
            DrawNightmare(Take(CardColor.Red, CardType.Moon), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            // The top five mix locations with a dead end, a door and another nightmare.
            OnTop(sun, deadEnd, door, nightmare, crossroad);
            int deck = State.Deck.Count();

            GameEventManager.DispatchKillWithDeck();

            // The two locations from the top five go to the discard pile ahead of the resolved
            // nightmare, and the other three go to limbo in the order drawn. Only the two
            // discarded cards count as fed, and the deck loses all five.
            Assert.Equal(new[] { sun, crossroad, m_nightmare }, State.DiscardPile);
            Assert.Equal(new[] { deadEnd, door, nightmare }, State.Limbo);
            Assert.Equal(new object[] { sun.ID, crossroad.ID }, Sent(nameof(GameEventManager.OnDrawToDiscard)).Select(a => a[0]));
            Assert.Equal(new object[] { deadEnd.ID, door.ID, nightmare.ID }, Sent(nameof(GameEventManager.OnDrawToLimbo)).Select(a => a[0]));
            Assert.Equal(deck - 5, State.Deck.Count());
            Assert.False(State.Hand.HasNightmare());
            Assert.Equal(2, State.AchievementsHelpfulData.CardsFedToNightmares);
            Assert.True(State.AchievementsHelpfulData.ResolvedWithDeck);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void NightmareIsSentToLimboByTheMirror()
        {
            NewGame(oniverse: true);
            // The rallied mirror is added to the state's rallied denizens, and its card is kept to
            // dispatch its power.
            Rally(CardType.Mirror, out Card mirror);
            DrawNightmare(Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            Assert.Equal(new List<bool> { false, false, true, true, true }, Sent(nameof(GameEventManager.OnNightmareDrawn)).Single()[1]);

            // The mirror sends the nightmare to limbo instead of the discard pile, then is
            // dismissed from the rallied denizens onto the discard pile and marked as used in the
            // user statistics.
            GameEventManager.DispatchKillWithMirror(mirror.ID);

            Assert.Equal(new List<Card> { m_nightmare }, State.Limbo);
            Assert.Same(m_nightmare.ID, Sent(nameof(GameEventManager.OnSendCardToLimbo)).Single()[0]);
            Assert.Empty(State.RalliedDenizens);
            Assert.Equal(new List<Card> { mirror }, State.DiscardPile);
            Assert.Same(mirror.ID, Sent(nameof(GameEventManager.OnDismissDenizen)).Single()[0]);
            Assert.True(UserStatistics.GetMirrorUsed());
            Assert.True(State.AchievementsHelpfulData.ResolvedWithMirror);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }
    }
}
