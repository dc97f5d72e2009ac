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
        public void OpeningHandIsFiveLocationsAndTheOtherCardsGoBackIntoTheDeck()
        {
            GameState state = Table.EmptyMatch();
            Card nightmare = Table.New(CardColor.None, CardType.Nightmare);
            Card door = Table.New(CardColor.Red, CardType.Door);
            List<Card> locations = new List<Card>
            {
                Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Blue, CardType.Moon), Table.New(CardColor.Green, CardType.Key),
                Table.New(CardColor.Brown, CardType.Sun), Table.New(CardColor.Red, CardType.Moon)
            };
            Card left = Table.New(CardColor.Blue, CardType.Sun);
            Table.OnTop(state, nightmare, locations[0], locations[1], door, locations[2], locations[3], locations[4], left);

            List<CardId> dealt = state.InitialDraw();

            Assert.Equal(locations.Select(c => c.ID), dealt);
            Assert.Equal(locations, state.Hand.GetCards().Take(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Empty(state.Limbo);
            Assert.Equal(3, state.Deck.Count());
            Assert.Contains(nightmare, state.Deck.cardList);
            Assert.Contains(door, state.Deck.cardList);
            Assert.Contains(left, state.Deck.cardList);
        }

        [Fact]
        public void DrawnCardGoesToAFreeRegularSlotAndRemembersItsTurn()
        {
            GameState state = Table.EmptyMatch();
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.OnTop(state, door);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Sun));
            state.Hand.AddTreasureCardInHand(Table.New(CardColor.Blue, CardType.Sun));
            state.Turn = 12;

            Card drawn = state.DrawCard();

            Assert.Same(door, drawn);
            Assert.Same(door, state.Hand.GetCardAt(1));
            Assert.Equal(12, door.ID.InHandSinceTurn);
            Assert.True(state.Deck.IsEmpty());
            Assert.False(state.Hand.IsValid());
        }

        [Fact]
        public void DiscardedCardLeavesAnySlotForTheDiscardPile()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card treasure = Table.New(CardColor.Green, CardType.Key);
            state.Hand.AddTreasureCardInHand(treasure);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Sun));

            Assert.Same(treasure, state.DiscardCard(treasure.ID));

            Assert.Equal(new List<Card> { treasure }, state.DiscardPile);
            Assert.Equal(1, state.Hand.Count());
        }

        [Fact]
        public void PlayedCardLeavesTheHandForTheEndOfTheLabyrinth()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            List<int> slotCounts = new List<int>();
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
                Assert.Empty(slotCounts);
                state.PlayCard(treasure.ID);
            }
            finally
            {
                GameEventManager.OnRecalculateHandSlots -= onSlots;
            }

            Assert.Equal(new List<Card> { sun, treasure }, state.Labyrinth);
            Assert.Same(otherTreasure, state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Equal(new List<int> { 6 }, slotCounts);
        }

        [Fact]
        public void LimboGoesBackIntoTheDeck()
        {
            GameState state = Table.EmptyMatch();
            Table.OnTop(state, Table.New(CardColor.Red, CardType.Sun));
            Card door = Table.New(CardColor.Red, CardType.Door);
            Card nightmare = Table.New(CardColor.None, CardType.Nightmare);
            state.Limbo.AddRange(new[] { door, nightmare });
            Assert.False(state.IsLimboEmpty());

            Assert.Equal(2, state.AddLimboInDeck());

            Assert.True(state.IsLimboEmpty());
            Assert.Equal(3, state.Deck.Count());
            Assert.Contains(door, state.Deck.cardList);
            Assert.Contains(nightmare, state.Deck.cardList);
        }

        [Fact]
        public void RevealedCardsAreCountedForTheCounters()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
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
