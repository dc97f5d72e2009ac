/*
 * Checks the GameState labyrinth rules: when the last three cards form a series, which colours
 * that series can be matched in, how crossroad cards stand in for any colour, and when a crossroad
 * may be laid. Each test starts from an empty deck built by Table.EmptyMatch. It lays cards
 * straight into the labyrinth with Table.Play, which matches nothing, or with Table.PlayAndMatch,
 * which matches each series as it completes. It then asks the state. RulesTest gives every test a
 * fresh world.
 */
using System.Collections.Generic;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class SeriesTests : RulesTest
    {
        [Fact]
        public void ThirdCardOfAColourInARowCompletesASeries()
        {
            GameState state = Table.EmptyMatch();
            // Blue, red, red: only two red cards close the labyrinth, so no series yet.
            Table.Play(state, Table.New(CardColor.Blue, CardType.Sun), Table.New(CardColor.Red, CardType.Moon), Table.New(CardColor.Red, CardType.Sun));
            Assert.False(state.LabyrinthHasThirdCardInARow());

            // A third red in a row completes the series, even though the blue card came before it.
            Table.Play(state, Table.New(CardColor.Red, CardType.Key));
            Assert.True(state.LabyrinthHasThirdCardInARow());
            // A series of plain red cards can be matched in red alone.
            Assert.Equal(new List<CardColor> { CardColor.Red }, state.GetMatchColors());
        }

        [Fact]
        public void FourthAndFifthCardsStartANewSeriesThatTheSixthCompletes()
        {
            GameState state = Table.EmptyMatch();
            // PlayAndMatch matches the series when its third card lands, so all three cards end up
            // marked as matched.
            Table.PlayAndMatch(state, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Moon), Table.New(CardColor.Red, CardType.Sun));
            Assert.True(state.Labyrinth.TrueForAll(c => c.Matched));

            // Matched cards no longer count toward a series, so the count starts again from the
            // fourth card. The fourth and fifth reds are not enough, and the sixth completes a new
            // series.
            Table.Play(state, Table.New(CardColor.Red, CardType.Moon));
            Assert.False(state.LabyrinthHasThirdCardInARow());
            Table.Play(state, Table.New(CardColor.Red, CardType.Sun));
            Assert.False(state.LabyrinthHasThirdCardInARow());
            Table.Play(state, Table.New(CardColor.Red, CardType.Moon));
            Assert.True(state.LabyrinthHasThirdCardInARow());
        }

        /// <summary>
        /// Each row gives the three colours laid, whether a series is expected, the colours it can
        /// be matched in, and how many crossroads are among the top three. In the second row red,
        /// crossroad, blue is no series, yet GetMatchColors still lists both red and blue.
        /// </summary>
        [Theory]
        [InlineData(new[] { CardColor.Red, CardColor.Crossroad, CardColor.Red }, true, new[] { CardColor.Red }, 1)]
        [InlineData(new[] { CardColor.Red, CardColor.Crossroad, CardColor.Blue }, false, new[] { CardColor.Red, CardColor.Blue }, 1)]
        [InlineData(new[] { CardColor.Crossroad, CardColor.Crossroad, CardColor.Crossroad }, true,
                    new[] { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown }, 3)]
        public void CrossroadCountsAsAnyColour(CardColor[] colors, bool series, CardColor[] matchColors, int crossroads)
        {
            // Crossroads are enabled here; Table.Crossroad builds its cards with the Crossroads
            // expansion.
            GameState state = Table.EmptyMatch(crossroads: true);
            CardType[] types = { CardType.Sun, CardType.Moon, CardType.Sun };
            for (int i = 0; i < 3; ++i)
            {
                // A Crossroad entry in the colour array becomes a crossroad card of that
                // position's symbol. Any other entry becomes a plain card.
                Table.Play(state, colors[i] == CardColor.Crossroad ? Table.Crossroad(types[i]) : Table.New(colors[i], types[i]));
            }

            Assert.Equal(series, state.LabyrinthHasThirdCardInARow());
            Assert.Equal(matchColors, state.GetMatchColors());
            Assert.Equal(crossroads, state.GetAmountOfCrossroadsFromTheTopThree());
        }

        [Fact]
        public void RejectedCrossroadSeriesStaysFreeForALaterSeries()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
            Card crossroad = Table.Crossroad(CardType.Moon);
            Table.Play(state, Table.New(CardColor.Green, CardType.Sun), Table.New(CardColor.Green, CardType.Key), crossroad);
            // Green, green, crossroad is a green series. The test leaves it unmatched.
            Assert.True(state.LabyrinthHasThirdCardInARow());

            // The player turned the green door down: nothing is matched.
            Table.Play(state, Table.New(CardColor.Blue, CardType.Sun));
            // The labyrinth is now G G X B. The top three are G X B, which mixes colours.
            Assert.False(state.LabyrinthHasThirdCardInARow());
            Table.Play(state, Table.New(CardColor.Blue, CardType.Key));
            // G G X B B: the unmatched crossroad becomes the first card of a blue series.
            Assert.True(state.LabyrinthHasThirdCardInARow());
            Assert.Equal(new List<CardColor> { CardColor.Blue }, state.GetMatchColors());
            // The three cards from the top are the crossroad and the two blues at indexes 3 and 4.
            Assert.Equal(new List<CardId> { crossroad.ID, state.Labyrinth[3].ID, state.Labyrinth[4].ID }, state.GetThreeCardsFromTheTop());
        }

        /// <summary>
        /// Labyrinth written left to right: R/B red/blue, X crossroad, * after a card of a
        /// matched series.
        /// </summary>
        [Theory]
        [InlineData(false, "", true)]
        [InlineData(true, "", false)]
        [InlineData(true, "R", true)]
        [InlineData(true, "B R", true)]
        [InlineData(true, "R R", false)]
        [InlineData(true, "R* R* R*", false)]
        [InlineData(true, "R* R* R* R", true)]
        [InlineData(true, "R X", false)]
        [InlineData(true, "X R", true)]
        public void IntersectionLetsACrossroadBeOnlyTheSecondCardOfASeries(bool intersection, string labyrinth, bool allowed)
        {
            // With intersection on, the rows only allow a crossroad where it would be the second
            // card of a series. Examples: after one lone red ("R", "B R"), or after a matched
            // series once a fresh card follows. It is refused on an empty labyrinth, after "R R"
            // where it would be third, after a matched series, and after another crossroad.
            GameState state = Table.EmptyMatch(crossroads: true, intersection: intersection);
            foreach (string code in labyrinth.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Coloured cards are Moons and crossroads are Suns, so a crossroad never shares a
                // symbol with its neighbour.
                Card card = code[0] == 'X' ? Table.Crossroad(CardType.Sun)
                    : Table.New(code[0] == 'R' ? CardColor.Red : CardColor.Blue, CardType.Moon);
                // A trailing * marks the card as already matched before it is laid.
                card.Matched = code.EndsWith("*");
                Table.Play(state, card);
            }

            Assert.Equal(allowed, state.CanPutCrossroadInLabirynth());
        }

        [Fact]
        public void ThreeCardsOfOneSymbolAreTold()
        {
            GameState state = Table.EmptyMatch();
            // Three red Suns share one symbol.
            Table.Play(state, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Sun));
            Assert.True(state.AreTopThreeSameSymbol());

            Table.Play(state, Table.New(CardColor.Red, CardType.Moon));
            // With a Moon laid, the top three are Sun, Sun, Moon.
            Assert.False(state.AreTopThreeSameSymbol());
        }

        [Fact]
        public void FullComboNeedsEveryLabyrinthCardInASeries()
        {
            GameState state = Table.EmptyMatch();
            // Every card belongs to a matched series, which is a full combo.
            Table.PlayAndMatch(state, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Moon), Table.New(CardColor.Red, CardType.Sun));
            Assert.True(state.CheckFullCombo());

            Table.Play(state, Table.New(CardColor.Blue, CardType.Moon));
            // A single unmatched blue card breaks the full combo.
            Assert.False(state.CheckFullCombo());
        }
    }
}
