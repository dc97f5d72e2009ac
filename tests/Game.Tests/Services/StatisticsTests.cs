/*
 * Checks how UserStatistics records finished games and how OnlineSynchronizer reconciles the local
 * counters with the account data held by the fixture's server. Each test reads or writes that data
 * through CallServer. Tests set local values first and sign in where the account matters. They
 * then run frames so the queued work finishes before anything is asserted.
 */
using System.Text.Json.Nodes;
using Common;
using Xunit;

namespace Game.Tests.Services
{
    public class StatisticsTests : ServicesFixture
    {
        [Fact]
        public void AWonGameIsRecordedAndItsWinWaitsToBePublishedWhileSignedOut()
        {
            // One won game with 6 cards left. Played, won, best and average all come from this
            // single game, so the average is exactly 6.
            UserStatistics.UpdateStatistics(0, true, 6);
            Frames();

            Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
            Assert.Equal(1, UserStatistics.GetTotalGameWon());
            Assert.Equal(6, UserStatistics.GetBestRemainingCards());
            Assert.Equal(6f, UserStatistics.GetAverageRemainingCards());
            Assert.Equal(1, UserStatistics.GetWinsToPublish());
            Assert.Equal(1, UserStatistics.GetWeeklyWinsToPublish());
        }

        [Fact]
        public void OpeningTheStatisticsSendsNewerLocalStatisticsToTheAccount()
        {
            UserStatistics.SetTotalGamePlayed(4);
            UserStatistics.SetTotalGameWon(2);
            SignIn();
            bool refreshed = false;

            OnlineSynchronizer.SyncOnlineData(() => refreshed = true);
            Frames();

            Assert.True(refreshed);
            // The server keeps the counters as JSON strings, so the asserts compare "4", "2" and
            // "0" rather than numbers.
            JsonNode online = JsonNode.Parse(CallServer("GET", "/gamedata").Body);
            Assert.Equal("4", (string)online["gamesTotal"]);
            Assert.Equal("2", (string)online["gamesWon"]);
            Assert.Equal("0", (string)online["statResets"]);
        }

        [Fact]
        public void NewerStatisticsOfTheAccountReplaceTheLocalOnes()
        {
            UserStatistics.SetTotalGamePlayed(4);
            SignIn();
            // The account is given 9 played, 3 won and 1 reset against a local 4 played. After the
            // sync, the local counters must read the account's values.
            CallServer("PUT", "/gamedata", "{\"gamesTotal\":\"9\",\"gamesWon\":\"3\",\"statResets\":\"1\"}");

            OnlineSynchronizer.SyncOnlineData();
            Frames();

            Assert.Equal(9, UserStatistics.GetTotalGamePlayed());
            Assert.Equal(3, UserStatistics.GetTotalGameWon());
            Assert.Equal(1, UserStatistics.GetStatResets());
        }

        [Fact]
        public void AdjustIsToldOfTheFirstAndTheTenthGame()
        {
            for (int i = 0; i < 10; i++)
            {
                UserStatistics.IncrementTotalGamePlayed();
            }

            // Ten increments must produce exactly two tracked events, at the first and the tenth
            // game, in that order.
            Assert.Equal(new[] { "ADJUST_EVENT_TOKEN_FIRST_GAME", "ADJUST_EVENT_TOKEN_TEN_GAMES" }, com.adjust.sdk.Adjust.TrackedEvents);
        }
    }
}
