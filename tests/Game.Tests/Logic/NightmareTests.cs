/*
 * Checks when a nightmare drawn into the hand can be resolved, depending on which one way of
 * resolving it is present, and how a rallied denizen is found and moved to the discard pile.
 */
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
            // The deck gets exactly four cards, so the "five cards in deck" case adds a fifth one
            // on top.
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
            // Only the mirror case has a Mirror rallied.
            Assert.Equal(way == "mirror", state.HasMirrorRallied());
        }

        [Fact]
        public void UsedDenizenIsFoundByItsIdFirstAndElseByItsType()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card firstChaos = Table.Denizen(CardType.ChromaticChaos);
            Card secondChaos = Table.Denizen(CardType.ChromaticChaos);
            state.RalliedDenizens.AddRange(new[] { firstChaos, secondChaos });

            // The exact id removes the second Chromatic Chaos and leaves the first one rallied.
            state.RemoveRalliedCard(secondChaos.ID);
            Assert.Equal(new List<Card> { firstChaos }, state.RalliedDenizens);

            // GameManager names the Chromatic Chaos by its type only (a Vanilla id, twin 1).
            state.RemoveRalliedCard(new CardId(CardColor.None, CardType.ChromaticChaos));
            // The id built from the type alone still removes the remaining Chromatic Chaos.
            Assert.Empty(state.RalliedDenizens);
            // Removed denizens are appended to the discard pile in the order they were removed.
            Assert.Equal(new List<Card> { secondChaos, firstChaos }, state.DiscardPile);
        }
    }
}
