/*
 * Checks playing cards from the hand into the Labyrinth, and counting nightmares and dead ends in
 * the Prophecy. Only playing a treasure card raises a hand slot recalculation.
 */
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class DrawTests : RulesTest
    {
        [Fact]
        public void PlayedCardLeavesTheHandForTheEndOfTheLabyrinth()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            List<int> slotCounts = new List<int>();
            // The handler is kept in a variable so that the same delegate can be removed in the
            // finally block, which runs even when an assertion fails.
            System.Action<int> onSlots = slotCounts.Add;
            Card treasure = Table.New(CardColor.Red, CardType.Moon);
            Card otherTreasure = Table.New(CardColor.Red, CardType.Key);
            state.Hand.AddTreasureCardInHand(treasure);
            state.Hand.AddTreasureCardInHand(otherTreasure);
            Card sun = Table.New(CardColor.Red, CardType.Sun);
            Table.Hold(state, sun);
            GameEventManager.OnRecalculateHandSlots += onSlots;
            try
            {
                state.PlayCard(sun.ID);
                // Playing a card from a standard slot raises no recalculation.
                Assert.Empty(slotCounts);
                state.PlayCard(treasure.ID);
            }
            finally
            {
                GameEventManager.OnRecalculateHandSlots -= onSlots;
            }

            // Played cards are appended to the Labyrinth in the order they were played.
            Assert.Equal(new List<Card> { sun, treasure }, state.Labyrinth);
            // The remaining treasure moves into the first treasure slot, and a single
            // recalculation with a count of 6 is raised.
            Assert.Same(otherTreasure, state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Equal(new List<int> { 6 }, slotCounts);
        }

        [Fact]
        public void RevealedCardsAreCountedForTheCounters()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
            // Of the four revealed cards, two are nightmares and one is a dead end; the red sun
            // counts for neither.
            state.Prophecy.AddRange(new[]
            {
                Table.New(CardColor.None, CardType.Nightmare), Table.New(CardColor.Red, CardType.Sun),
                Table.New(CardColor.None, CardType.Nightmare), Table.New(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads)
            });

            Assert.Equal(2, state.NightmareInProphecyCount());
            Assert.Equal(1, state.DeadEndInProphecyCount());
        }
    }
}
