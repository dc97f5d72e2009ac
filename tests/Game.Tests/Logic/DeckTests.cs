/*
 * Checks what a new Deck holds for each expansion choice and how its pile operations behave: copy
 * numbering, top and bottom order, revealing five, drawing the rest, and seeded shuffling. Every
 * deck that needs fixed contents is built through NewDeck, which resets the Card id counter and
 * seeds UnityEngine.Random first. That makes twin indexes start from one and makes the Oniverse
 * denizen draw and the shuffle repeat from run to run. Counts are read by filtering cardList on
 * the colour, type and expansion of each card's ID.
 */
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class DeckTests : RulesTest
    {
        /// <summary>
        /// The reset and the seed must both come before the constructor, because the constructor
        /// numbers each copy it creates and, for Oniverse, picks its denizens at random.
        /// </summary>
        private static Deck NewDeck(bool glyphs, bool crossroads, bool oniverse)
        {
            Card.ResetIds();
            UnityEngine.Random.InitState(11);
            return new Deck(glyphs, crossroads, oniverse);
        }

        /// <summary>
        /// A card counts only if all three parts of its ID match, so the Glyphs doors are not
        /// counted among the Vanilla doors of the same colour.
        /// </summary>
        private static int CountOf(Deck deck, CardColor color, CardType type, CardExpansion expansion)
        {
            return deck.cardList.Count(c => c.ID.Color == color && c.ID.Type == type && c.ID.Expansion == expansion);
        }

        [Fact]
        public void BaseDeckHoldsTheBaseGameCards()
        {
            Deck deck = NewDeck(false, false, false);

            // 76 is 58 location cards (30 suns, 16 moons and 12 keys), plus 8 doors and 10
            // nightmares.
            Assert.Equal(76, deck.Count());
            Assert.Equal(58, deck.cardList.Count(c => c.IsLocation()));
            // The sun counts are paired by index with the colours below: 9 red, 8 blue, 7 green
            // and 6 brown.
            int[] suns = { 9, 8, 7, 6 };
            CardColor[] colors = { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown };
            for (int i = 0; i < colors.Length; ++i)
            {
                Assert.Equal(suns[i], CountOf(deck, colors[i], CardType.Sun, CardExpansion.Vanilla));
                Assert.Equal(4, CountOf(deck, colors[i], CardType.Moon, CardExpansion.Vanilla));
                Assert.Equal(3, CountOf(deck, colors[i], CardType.Key, CardExpansion.Vanilla));
                Assert.Equal(2, CountOf(deck, colors[i], CardType.Door, CardExpansion.Vanilla));
            }
            Assert.Equal(10, CountOf(deck, CardColor.None, CardType.Nightmare, CardExpansion.Vanilla));
            Assert.Equal(10, deck.CountNightmares());
            // Dead ends come only with Crossroads, so the base deck has none.
            Assert.Equal(0, deck.CountDeadEnds());
        }

        [Fact]
        public void GlyphsAddEightGlyphsAndFourDoors()
        {
            Deck deck = NewDeck(true, false, false);

            // The 12 extra cards are 2 glyphs and 1 door for each of the four colours.
            Assert.Equal(76 + 12, deck.Count());
            foreach (CardColor color in new[] { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown })
            {
                Assert.Equal(2, CountOf(deck, color, CardType.Glyph, CardExpansion.Glyphs));
                Assert.Equal(1, CountOf(deck, color, CardType.Door, CardExpansion.Glyphs));
            }
        }

        [Fact]
        public void CrossroadsAddSixCrossroadsAndTenDeadEnds()
        {
            Deck deck = NewDeck(false, true, false);

            // The 16 extra cards are 3 suns, 2 moons and 1 key of the crossroad colour, plus 10
            // dead ends.
            Assert.Equal(76 + 16, deck.Count());
            Assert.Equal(3, CountOf(deck, CardColor.Crossroad, CardType.Sun, CardExpansion.Crossroads));
            Assert.Equal(2, CountOf(deck, CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads));
            Assert.Equal(1, CountOf(deck, CardColor.Crossroad, CardType.Key, CardExpansion.Crossroads));
            Assert.Equal(10, CountOf(deck, CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads));
            Assert.Equal(10, deck.CountDeadEnds());
        }

        [Fact]
        public void OniverseAddsEightOfTheSixteenDenizensAndItsDoor()
        {
            Deck deck = NewDeck(false, false, true);

            // The 9 extra cards are the 8 drawn denizens plus one door of the crossroad colour.
            Assert.Equal(76 + 9, deck.Count());
            List<Card> denizens = deck.cardList.FindAll(c => c.IsDenizen());
            Assert.Equal(8, denizens.Count);
            Assert.All(denizens, c => Assert.Equal(CardExpansion.Oniverse, c.ID.Expansion));
            Assert.All(denizens, c => Assert.Equal(CardColor.None, c.ID.Color));
            // No denizen type appears more than twice among the eight drawn.
            Assert.All(denizens.GroupBy(c => c.ID.Type), g => Assert.True(g.Count() <= 2));
            Assert.Equal(1, CountOf(deck, CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse));

            // Another seed draws another set of denizens.
            List<string> drawn = denizens.Select(c => c.ID.Type + "#" + c.ID.TwinIndex).OrderBy(s => s).ToList();
            // Each denizen is keyed as "type#twin" and the keys are sorted, so only the set is
            // compared and not its order in the deck. The loop tries seeds 1 to 5 and stops at the
            // first one that gives a different set.
            bool anotherSet = false;
            for (int seed = 1; seed <= 5 && !anotherSet; ++seed)
            {
                // The counter is reset for each trial deck so that its twin indexes can be
                // compared with those of the first draw.
                Card.ResetIds();
                UnityEngine.Random.InitState(seed);
                List<string> other = new Deck(false, false, true).cardList.FindAll(c => c.IsDenizen())
                    .Select(c => c.ID.Type + "#" + c.ID.TwinIndex).OrderBy(s => s).ToList();
                anotherSet = !other.SequenceEqual(drawn);
            }
            Assert.True(anotherSet);
        }

        [Fact]
        public void CopiesOfAKindAreNumberedFromOneUntilTheIdsAreReset()
        {
            Deck deck = NewDeck(false, false, false);

            // The nine red suns carry twin indexes 1 to 9 in list order.
            List<int> redSuns = deck.cardList.FindAll(c => c.ID.Color == CardColor.Red && c.IsSun()).Select(c => c.ID.TwinIndex).ToList();
            Assert.Equal(Enumerable.Range(1, 9), redSuns);
            // A card created after the deck keeps counting from the same counter, so this red sun
            // gets index 10.
            Assert.Equal(10, new Card(CardColor.Red, CardType.Sun).ID.TwinIndex);

            Card.ResetIds();
            // After the reset, the next red sun starts again at index 1.
            Assert.Equal(1, new Card(CardColor.Red, CardType.Sun).ID.TwinIndex);
            // A Card built with no arguments is blank.
            Assert.True(new Card().IsBlank());
        }

        [Fact]
        public void TopOfTheDeckIsTheEndOfTheList()
        {
            Card.ResetIds();
            // The parameterless Deck starts empty, so only the cards added below are in it.
            Deck deck = new Deck();
            Card bottom = new Card(CardColor.Red, CardType.Sun);
            Card top = new Card(CardColor.Blue, CardType.Sun);
            deck.AddTop(bottom);
            deck.AddTop(top);
            Card under = new Card(CardColor.Green, CardType.Sun);
            deck.AddBottom(under);

            // AddTop appends to cardList and AddBottom inserts at its start, so the list reads
            // from bottom to top.
            Assert.Equal(new List<Card> { under, bottom, top }, deck.cardList);
            Assert.Same(top, deck.GetTop());
            // DrawTop removes the top card as well as returning it; GetTop above leaves it in
            // place.
            Assert.Same(top, deck.DrawTop());

            // RemoveFromDeck finds the card by its ID, wherever it lies; with top already drawn,
            // only under is left.
            deck.RemoveFromDeck(bottom.ID);
            Assert.Equal(new List<Card> { under }, deck.cardList);
        }

        [Fact]
        public void TopOfAnEmptyDeckIsABlankCard()
        {
            Deck deck = new Deck();

            // An empty deck reports its top in two different ways: GetTop gives a blank card and
            // DrawTop gives null, so a caller has to handle both.
            Assert.True(deck.GetTop().IsBlank());
            Assert.Null(deck.DrawTop());
        }

        [Fact]
        public void RevealedFiveComeTopFirst()
        {
            Card.ResetIds();
            Deck deck = new Deck();
            // Seven red moons, told apart only by their twin indexes 1 to 7; cards[6] ends up on
            // top.
            List<Card> cards = Enumerable.Range(0, 7).Select(i => new Card(CardColor.Red, CardType.Moon)).ToList();
            cards.ForEach(deck.AddTop);

            List<Card> revealed = deck.DrawTop5Cards();

            // The five revealed cards come top first, from cards[6] down to cards[2], while the
            // two bottom cards stay in the deck in their order.
            Assert.Equal(new List<Card> { cards[6], cards[5], cards[4], cards[3], cards[2] }, revealed);
            Assert.Equal(new List<Card> { cards[0], cards[1] }, deck.cardList);
            // DrawRemainingCards also returns its cards top first and leaves the deck empty.
            Assert.Equal(new List<Card> { cards[1], cards[0] }, deck.DrawRemainingCards());
            Assert.True(deck.IsEmpty());
        }

        [Fact]
        public void ShuffleReordersTheSameCardsAndRepeatsWithTheSeed()
        {
            // Two decks are built the same way and each is shuffled right after seeding with 3.
            // Their cards are compared as ToString text because the two decks hold separate Card
            // objects.
            Deck first = NewDeck(false, false, false);
            List<string> unshuffled = first.cardList.Select(c => c.ToString()).ToList();
            UnityEngine.Random.InitState(3);
            first.Shuffle();
            Deck second = NewDeck(false, false, false);
            UnityEngine.Random.InitState(3);
            second.Shuffle();

            List<string> shuffled = first.cardList.Select(c => c.ToString()).ToList();
            // The shuffle must change the order, while sorting both lists shows that it keeps the
            // same cards.
            Assert.NotEqual(unshuffled, shuffled);
            Assert.Equal(unshuffled.OrderBy(s => s), shuffled.OrderBy(s => s));
            Assert.Equal(shuffled, second.cardList.Select(c => c.ToString()).ToList());
        }
    }
}
