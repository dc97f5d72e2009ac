using System.Collections.Generic;
using Common;
using PlayRealServer;
using RentaBex.Common.Plugin.Domain;
using Xunit;

namespace Game.Tests.Services
{
    public class LeaderboardTests : ServicesFixture
    {
        [Fact]
        public void ScoresWonWhileSignedOutArePublishedOnSignIn()
        {
            GameSettings.Instance.IsScoreAttack = true;
            UserStatistics.UpdateStatistics(6500, true, 3, true, false, false, false);
            Frames();
            Assert.False(UserStatistics.IsBestScorePublished());

            SignIn();

            Assert.True(UserStatistics.IsBestScorePublished());
            Assert.Equal(0, UserStatistics.GetWinsToPublish());
            ApiResponseUser best = OwnScore("global", "ever");
            Assert.Equal(6500, best.score);
            Assert.Equal("{\"dlc\":\"1\"}", best.context);
            Assert.Equal(1, OwnScore("won-games", "ever").score);
        }

        [Fact]
        public void AWinWhileSignedInIsPublishedAtOnce()
        {
            SignIn();

            UserStatistics.UpdateStatistics(0, true, 2);
            Frames();

            Assert.Equal(0, UserStatistics.GetWinsToPublish());
            Assert.Equal(0, UserStatistics.GetWeeklyWinsToPublish());
            Assert.Equal(1, OwnScore("won-games", "ever").score);
        }

        [Fact]
        public void ALeaderboardPageComesRankedWithTheNumberOfEntries()
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (int score in new[] { 300, 900, 600 })
            {
                System.Text.Json.Nodes.JsonNode login = System.Text.Json.Nodes.JsonNode.Parse(Server.Send(new Request("POST", "/auth/device", null, "{\"device_id\":\"other" + score + "\"}")).Body);
                string token = (string)login["access_token"];
                names[score] = (string)login["user"]["login_name"];
                Server.Send(new Request("POST", "/leaderboards/global/scores", token, "{\"score\":" + score + ",\"context\":\"\",\"weekly\":false}"));
            }
            SignIn();
            List<ApiResponseUser> page = null;
            long total = 0;
            Account.API.LeaderboardScoresRetrievedEvent += (scores, count) => { page = new List<ApiResponseUser>(scores); total = count; };

            Account.API.GetScoresFromLeaderboard(Account.AuthenticationTokens.access_token, "global", "ever", 1, 1);
            Frames(1);

            // Signing in published the player's best score of 0 as well.
            Assert.Equal(4, total);
            ApiResponseUser second = Assert.Single(page);
            Assert.Equal(2, second.rank);
            Assert.Equal(600, second.score);
            Assert.Equal(names[600], second.name);
        }
    }
}
