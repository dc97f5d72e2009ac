/*
 * Checks IsGameStillWinnable, which tells whether every door not yet opened can still be opened.
 * Most tests start from MatchWithoutRedKeys, which holds two doors of each colour but no red keys,
 * and so is not winnable. Each test then adds one more source for red, such as keys in limbo or in
 * hand, a series of red cards, a rallied denizen or a denizen in the deck, and watches the verdict
 * flip. One test instead removes a door.
 */
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class WinnabilityTests : RulesTest
    {
        /// <summary>
        /// The four door colours; each has two doors, so each needs two ways to open them.
        /// </summary>
        private static readonly CardColor[] COLORS = { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown };

        /// <summary>
        /// A base match whose deck holds the eight doors, and two keys of every colour but red.
        /// </summary>
        private static GameState MatchWithoutRedKeys()
        {
            // The Oniverse expansion is on, which adds an Oniverse door to the match.
            GameState state = Table.EmptyMatch(oniverse: true);
            foreach (CardColor color in COLORS)
            {
                // OnTop puts the first card given on top of the deck.
                Table.OnTop(state, Table.New(color, CardType.Door), Table.New(color, CardType.Door));
                if (color != CardColor.Red)
                {
                    Table.OnTop(state, Table.New(color, CardType.Key), Table.New(color, CardType.Key));
                }
            }
            // This test match is of the base game: the Oniverse door is opened already.
            state.OpenedDoors.Add(Table.New(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse));
            return state;
        }

        [Fact]
        public void NewMatchIsWinnable()
        {
            Card.ResetIds();
            UnityEngine.Random.InitState(5);
            // Unlike EmptyMatch, the deck is kept full and shuffled. Glyphs, crossroads and
            // Oniverse are on, and the last constructor flag is false.
            GameState state = new GameState("m", false, false, true, true, false, true, false);
            state.Deck.Shuffle();
            // After the opening draw, a brand-new match is expected to be winnable.
            state.InitialDraw();

            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void DoorsOfAColourNeedAsManyWaysToOpenThem()
        {
            GameState state = MatchWithoutRedKeys();
            Assert.False(state.IsGameStillWinnable());

            state.Hand.AddTreasureCardInHand(Table.New(CardColor.Red, CardType.Key));
            // One red key in hand covers only one of the two red doors.
            Assert.False(state.IsGameStillWinnable());

            // A second red key in limbo also counts, so both red doors are covered.
            state.Limbo.Add(Table.New(CardColor.Red, CardType.Key));
            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void MatchWithTooFewDoorsLeftIsLost()
        {
            GameState state = MatchWithoutRedKeys();
            // Two crossroad keys stand in for the two missing red keys.
            state.Hand.AddTreasureCardInHand(Table.Crossroad(CardType.Key));
            state.Hand.AddTreasureCardInHand(Table.Crossroad(CardType.Key));
            Assert.True(state.IsGameStillWinnable());

            // Removing one door from the deck leaves too few doors to win, even with enough keys.
            state.Deck.cardList.Remove(state.Deck.cardList.Find(c => c.IsDoor()));
            Assert.False(state.IsGameStillWinnable());
        }

        [Fact]
        public void SeriesOfTheDoorColourCountAsWaysWhenTheySwitchSymbols()
        {
            GameState state = MatchWithoutRedKeys();
            for (int i = 0; i < 6; ++i)
            {
                Table.OnTop(state, Table.New(CardColor.Red, CardType.Sun));
            }
            // Six red Suns give no red way, because their symbol never changes.
            Assert.False(state.IsGameStillWinnable());

            // A single red Moon on top is enough for the two red doors to count as reachable.
            Table.OnTop(state, Table.New(CardColor.Red, CardType.Moon));
            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void ArchitectLetsASeriesRepeatItsSymbol()
        {
            GameState state = MatchWithoutRedKeys();
            // The labyrinth ends in a red Sun, so the red Suns on the deck would repeat its
            // symbol.
            Table.Play(state, Table.New(CardColor.Blue, CardType.Moon), Table.New(CardColor.Red, CardType.Sun));
            for (int i = 0; i < 5; ++i)
            {
                Table.OnTop(state, Table.New(CardColor.Red, CardType.Sun));
            }
            Assert.False(state.IsGameStillWinnable());

            // A rallied Architect lets a series repeat a symbol, so the red Suns now count.
            state.RalliedDenizens.Add(Table.Denizen(CardType.Architect));
            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void CyclobotBringsTheDiscardPileBackIntoReach()
        {
            GameState state = MatchWithoutRedKeys();
            // Red keys in the discard pile are out of reach on their own.
            state.DiscardPile.Add(Table.New(CardColor.Red, CardType.Key));
            state.DiscardPile.Add(Table.New(CardColor.Red, CardType.Key));
            Assert.False(state.IsGameStillWinnable());

            // A Cyclobot in the deck brings the discard pile back into reach.
            Table.OnTop(state, Table.Denizen(CardType.Cyclobot));
            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void ChromaticChaosIsOneMoreWayForEveryColour()
        {
            GameState state = MatchWithoutRedKeys();
            // One red key in limbo is one short of the two red doors.
            state.Limbo.Add(Table.New(CardColor.Red, CardType.Key));
            Assert.False(state.IsGameStillWinnable());

            // A rallied ChromaticChaos adds one way for every colour, which covers the second red
            // door.
            state.RalliedDenizens.Add(Table.Denizen(CardType.ChromaticChaos));
            Assert.True(state.IsGameStillWinnable());
        }

        [Fact]
        public void DoorToTheOniverseNeedsAnyWayLeft()
        {
            // All eight coloured doors are open, so only the Oniverse door is left. A lone red Sun
            // is not enough to open it.
            GameState state = Table.EmptyMatch(oniverse: true);
            foreach (CardColor color in COLORS)
            {
                state.OpenedDoors.Add(Table.New(color, CardType.Door));
                state.OpenedDoors.Add(Table.New(color, CardType.Door));
            }
            Table.OnTop(state, Table.New(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse), Table.New(CardColor.Red, CardType.Sun));
            Assert.False(state.IsGameStillWinnable());

            // A key of any colour, here brown, is enough for the Oniverse door.
            Table.OnTop(state, Table.New(CardColor.Brown, CardType.Key));
            Assert.True(state.IsGameStillWinnable());
        }
    }
}
