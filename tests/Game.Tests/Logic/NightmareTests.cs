using System.Collections.Generic;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class NightmareTests : RulesTest
    {
        /// <summary>
        /// A nightmare drawn into an otherwise empty hand, with four cards in the deck: no way to
        /// resolve it, unless the way named is added.
        /// </summary>
        [Theory]
        [InlineData("none", false)]
        [InlineData("key", true)]
        [InlineData("opened door", true)]
        [InlineData("five cards in deck", true)]
        [InlineData("card in hand", true)]
        [InlineData("mirror", true)]
        public void NightmareCanBeResolvedWhileOneWayIsOpen(string way, bool resolvable)
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Table.OnTop(state, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Moon),
                        Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Moon));
            Table.Hold(state, Table.New(CardColor.None, CardType.Nightmare));
            switch (way)
            {
                case "key": state.Hand.AddTreasureCardInHand(Table.New(CardColor.Blue, CardType.Key)); break;
                case "opened door": state.OpenedDoors.Add(Table.New(CardColor.Blue, CardType.Door)); break;
                case "five cards in deck": Table.OnTop(state, Table.New(CardColor.Blue, CardType.Sun)); break;
                case "card in hand": Table.Hold(state, Table.New(CardColor.Blue, CardType.Sun)); break;
                case "mirror": state.RalliedDenizens.Add(Table.Denizen(CardType.Mirror)); break;
            }

            Assert.Equal(resolvable, state.CanResolveNightmare());
            Assert.Equal(way == "mirror", state.HasMirrorRallied());
        }

        [Fact]
        public void TopFiveOfTheDeckFeedTheNightmareAndSpareDeadEndsDoorsAndDreams()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
            Card sun = Table.New(CardColor.Red, CardType.Sun);
            Card deadEnd = Table.New(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads);
            Card door = Table.New(CardColor.Red, CardType.Door);
            Card nightmare = Table.New(CardColor.None, CardType.Nightmare);
            Card moon = Table.Crossroad(CardType.Moon);
            Card sixth = Table.New(CardColor.Green, CardType.Sun);
            Table.OnTop(state, sun, deadEnd, door, nightmare, moon, sixth);

            List<Card> revealed = state.DiscardCardsFromTopOfDeck(5);

            Assert.Equal(new List<Card> { sun, deadEnd, door, nightmare, moon }, revealed);
            Assert.Equal(new List<Card> { sun, moon }, state.DiscardPile);
            Assert.Equal(new List<Card> { deadEnd, door, nightmare }, state.Limbo);
            Assert.Equal(new List<Card> { sixth }, state.Deck.cardList);
        }

        [Fact]
        public void OpenedDoorPaidToANightmareGoesToTheLimbo()
        {
            GameState state = Table.EmptyMatch();
            Card red = Table.New(CardColor.Red, CardType.Door);
            Card blue = Table.New(CardColor.Blue, CardType.Door);
            state.OpenedDoors.AddRange(new[] { red, blue });

            state.DiscardDoor(blue.ID);

            Assert.Equal(new List<Card> { red }, state.OpenedDoors);
            Assert.Equal(new List<Card> { blue }, state.Limbo);
        }

        [Fact]
        public void HandDiscardTakesTheRegularSlotsAndLeavesTheTreasures()
        {
            GameState state = Table.EmptyMatch(crossroads: true, oniverse: true);
            Card treasure = Table.New(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads);
            state.Hand.AddTreasureCardInHand(treasure);
            Card deadEnd = Table.New(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads);
            Card sun = Table.New(CardColor.Red, CardType.Sun);
            Card nightmare = Table.New(CardColor.None, CardType.Nightmare);
            Table.Hold(state, deadEnd, sun, nightmare);

            Assert.Equal(new List<Card> { deadEnd }, state.GetDeadEndsInHand());
            state.DiscardHand();

            Assert.Equal(new List<Card> { deadEnd, sun, nightmare }, state.DiscardPile);
            Assert.Equal(1, state.Hand.Count());
            Assert.Same(treasure, state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
        }

        [Fact]
        public void PendingCardLeavesTheHandWithoutGoingToAPile()
        {
            GameState state = Table.EmptyMatch();
            Card nightmare = Table.New(CardColor.None, CardType.Nightmare);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Sun), nightmare);

            Assert.Same(nightmare, state.RemoveInvalidCardFromHand());
            Assert.True(state.Hand.IsValid());
            Assert.Empty(state.DiscardPile);
            Assert.Empty(state.Limbo);
        }

        [Fact]
        public void DenizenIsRalliedFromTheHandAndDiscardedWhenUsed()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card mirror = Table.Denizen(CardType.Mirror);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Sun), mirror);

            state.RallyCard(mirror.ID);

            Assert.Equal(new List<Card> { mirror }, state.RalliedDenizens);
            Assert.True(state.Hand.IsValid());
            Assert.Equal(1, state.AchievementsHelpfulData.Rallies);

            state.RemoveRalliedCard(mirror.ID);

            Assert.Empty(state.RalliedDenizens);
            Assert.Equal(new List<Card> { mirror }, state.DiscardPile);
        }

        [Fact]
        public void UsedDenizenIsFoundByItsIdFirstAndElseByItsType()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card firstChaos = Table.Denizen(CardType.ChromaticChaos);
            Card secondChaos = Table.Denizen(CardType.ChromaticChaos);
            state.RalliedDenizens.AddRange(new[] { firstChaos, secondChaos });

            state.RemoveRalliedCard(secondChaos.ID);
            Assert.Equal(new List<Card> { firstChaos }, state.RalliedDenizens);

            // GameManager names the Chromatic Chaos by its type only (a Vanilla id, twin 1).
            state.RemoveRalliedCard(new CardId(CardColor.None, CardType.ChromaticChaos));
            Assert.Empty(state.RalliedDenizens);
            Assert.Equal(new List<Card> { secondChaos, firstChaos }, state.DiscardPile);
        }
    }
}
