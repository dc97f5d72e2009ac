/*
 * Checks how points are worked out. ConsiderTopThreeCardsAsMatched returns the points for the top
 * three Labyrinth cards without adding them to the score. Series played in a row earn a chain
 * bonus. Each score change is sent through GameEventManager.OnScoreCount. There is also a time
 * bonus and a final score made of three parts.
 */
using System;
using System.Collections.Generic;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class ScoringTests : RulesTest
    {
        [Theory]
        [InlineData(CardType.Sun, CardType.Moon, CardType.Sun, 40)]
        [InlineData(CardType.Key, CardType.Moon, CardType.Key, 120)]
        [InlineData(CardType.Glyph, CardType.Sun, CardType.Glyph, 150)]
        public void SeriesScoresItsSymbols(CardType first, CardType second, CardType third, int points)
        {
            GameState state = Table.EmptyMatch(glyphs: true);
            CardType[] types = { first, second, third };
            foreach (CardType type in types)
            {
                // Glyph cards exist only in the Glyphs expansion, so they are created with it.
                Table.Play(state, Table.New(CardColor.Blue, type, type == CardType.Glyph ? CardExpansion.Glyphs : CardExpansion.Vanilla));
            }

            Assert.Equal(points, state.ConsiderTopThreeCardsAsMatched(CardColor.Blue));
            // The points are returned for GameManager to add; matching alone adds none.
            Assert.Equal(0, state.Score);
        }

        [Theory]
        [InlineData(false, 80)]
        [InlineData(true, 110)]
        public void CrossroadInASeriesScoresMoreOnlyWithIntersection(bool intersection, int points)
        {
            // Red sun, crossroad key and red moon score 80 without Intersection and 110 with it.
            GameState state = Table.EmptyMatch(crossroads: true, intersection: intersection);
            Table.Play(state, Table.New(CardColor.Red, CardType.Sun), Table.Crossroad(CardType.Key), Table.New(CardColor.Red, CardType.Moon));

            Assert.Equal(points, state.ConsiderTopThreeCardsAsMatched(CardColor.Red));
        }

        [Fact]
        public void ChainedSeriesScoreMoreAndMoreOfTheSameColourMoreStill()
        {
            GameState state = Table.EmptyMatch();
            // Each series is a sun, a moon and a key of one colour.
            Func<CardColor, Card[]> series = color => new[] { Table.New(color, CardType.Sun), Table.New(color, CardType.Moon), Table.New(color, CardType.Key) };

            // The base value of each series is 80. The chain bonus grows by 100 for each series
            // already in the chain: 100, 200, 300, 400. Blue after blue adds a further 100, then
            // 200. Green after blue gets the chain bonus only.
            Assert.Equal(80, Table.PlayAndMatch(state, series(CardColor.Red)));
            Assert.Equal(80 + 100, Table.PlayAndMatch(state, series(CardColor.Blue)));
            Assert.Equal(80 + 200 + 100, Table.PlayAndMatch(state, series(CardColor.Blue)));
            Assert.Equal(80 + 300 + 200, Table.PlayAndMatch(state, series(CardColor.Blue)));
            Assert.Equal(80 + 400, Table.PlayAndMatch(state, series(CardColor.Green)));

            // A lone red sun breaks the chain, so the next series scores only its base 80.
            Table.Play(state, Table.New(CardColor.Red, CardType.Sun));
            Assert.Equal(80, Table.PlayAndMatch(state, series(CardColor.Green)));
        }

        [Fact]
        public void EveryScoreChangeIsSentToTheView()
        {
            GameState state = Table.EmptyMatch();
            List<Tuple<int, bool>> sent = new List<Tuple<int, bool>>();
            Action<int, bool> onScore = (score, animated) => sent.Add(Tuple.Create(score, animated));
            GameEventManager.OnScoreCount += onScore;
            try
            {
                state.IncreaseScore(200);
                state.UnlockDoorByIncantation(Table.New(CardColor.Red, CardType.Door));
            }
            finally
            {
                GameEventManager.OnScoreCount -= onScore;
            }

            // Each change sends the new total, not the increase, with the animated flag true. The
            // incantation unlock adds 200, taking 200 to 400.
            Assert.Equal(new List<Tuple<int, bool>> { Tuple.Create(200, true), Tuple.Create(400, true) }, sent);
            Assert.Equal(400, state.Score);
        }

        [Theory]
        [InlineData(300f, 450)]
        [InlineData(1300f, 0)]
        public void TimeBonusLosesHalfAPointASecondDownToZero(float seconds, int bonus)
        {
            GameState state = Table.EmptyMatch();
            state.IncreaseTime(seconds);

            // The tested values fit a start of 600 that drops by half a point per second: 300 s
            // gives 600 − 150 = 450, and 1300 s would give −50, which is held at 0.
            Assert.Equal(bonus, state.GetScoreForTime());
        }

        [Fact]
        public void FinalScoreAddsTheShareOfTheDeckLeftAndTheTimeBonus()
        {
            Card.ResetIds();
            GameState state = new GameState("m", false, false, false, false, false, false, true);
            // Removing 57 of the 76 base cards leaves 19 in the deck.
            state.Deck.cardList.RemoveRange(0, 76 - 19);
            state.IncreaseScore(1234);
            state.IncreaseTime(300f);

            Assert.Equal(1900, state.GetScoreForCardsLeft());
            // The final score is the score plus the time bonus plus the cards-left bonus: 1234 +
            // 450 + 1900.
            Assert.Equal(1234 + 450 + 1900, state.GetFinalScore());
        }
    }
}
