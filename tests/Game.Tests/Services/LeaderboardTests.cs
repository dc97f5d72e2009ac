/*
 * Tests the online leaderboards: scores won while signed out and published on sign-in, a win
 * published at once while signed in, and one ranked page read through the API. It also builds the
 * leaderboards panel by hand from parts named after its serialized fields. Other players are made
 * by calling Server directly with their own tokens, and OwnScore reads the signed-in player's row
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using PlayRealServer;
using RentaBex.Common.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Services
{
    public class LeaderboardTests : ServicesFixture
    {
        [Fact]
        public void ScoresWonWhileSignedOutArePublishedOnSignIn()
        {
            GameSettings.Instance.IsScoreAttack = true;
            // A 6500-point win in score attack while signed out is kept locally as a best score
            // and a win to publish.
            UserStatistics.UpdateStatistics(6500, true, 3, true, false, false, false);
            // The win is dated at the very start of this week.
            UserStatistics.SetLastWinToPublishDate(System.DateTime.UtcNow.Date.AddDays(-(int)System.DateTime.UtcNow.DayOfWeek));
            Frames();
            // Frames alone publish nothing while no one is signed in.
            Assert.False(UserStatistics.IsBestScorePublished());

            SignIn();

            Assert.True(UserStatistics.IsBestScorePublished());
            Assert.Equal(0, UserStatistics.GetWinsToPublish());
            ApiResponseUser best = OwnScore("global", "ever");
            Assert.Equal(6500, best.score);
            // The context stored with the best score is expected to be exactly this JSON text.
            Assert.Equal("{\"dlc\":\"1\"}", best.context);
            Assert.Equal(1, OwnScore("won-games", "ever").score);
            // The win dated within this week is expected to count toward the weekly board as well.
            Assert.Equal(1, OwnScore("won-games", "week").score);
        }

        [Fact]
        public void AWinWhileSignedInIsPublishedAtOnce()
        {
            SignIn();

            // While signed in, both pending win counters are expected back at 0 after the frames,
            // and the server is expected to hold 1 win.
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
            // Three other accounts post 300, 900 and 600, so the ranks go 900, 600, 300 and then
            // the player's 0.
            foreach (int score in new[] { 300, 900, 600 })
            {
                System.Text.Json.Nodes.JsonNode login = System.Text.Json.Nodes.JsonNode.Parse(Server.Send(new Request("POST", "/users", null, "{\"email\":\"other" + score + "@example.com\",\"login_name\":\"other" + score + "\",\"password\":\"secret\"}")).Body);
                string token = (string)login["access_token"];
                names[score] = (string)login["user"]["login_name"];
                Server.Send(new Request("POST", "/leaderboards/global/scores", token, "{\"score\":" + score + ",\"context\":\"\",\"weekly\":false}"));
            }
            SignIn();
            List<ApiResponseUser> page = null;
            long total = 0;
            // The handler keeps a copy of the rows and the total count for the checks after the
            // frame.
            Account.API.LeaderboardScoresRetrievedEvent += (scores, count) => { page = new List<ApiResponseUser>(scores); total = count; };

            // With the last two arguments both 1, the test expects exactly one row, the one ranked
            // second with 600.
            Account.API.GetScoresFromLeaderboard(Account.AuthenticationTokens.access_token, "global", "ever", 1, 1);
            Frames(1);

            // Signing in published the player's best score of 0 as well.
            Assert.Equal(4, total);
            ApiResponseUser second = Assert.Single(page);
            Assert.Equal(2, second.rank);
            Assert.Equal(600, second.score);
            Assert.Equal(names[600], second.name);
        }

        private static GameObject Part(Transform parent, string name)
        {
            GameObject part = new GameObject(name);
            // SetParent with false keeps the new part's local position, rotation and scale.
            part.transform.SetParent(parent, false);
            return part;
        }

        /// <summary>
        /// A score row as the LeaderboardScore prefab holds it.
        /// </summary>
        private static LeaderboardsItem Row(GameObject row)
        {
            // Each part gets the name of the field it fills, so Text can find a row's label by
            // that name.
            LeaderboardsItem item = row.AddComponent<LeaderboardsItem>();
            foreach (string text in new[] { "rank", "playerName", "gamesPlayed", "score" })
            {
                SetSerializedField(item, text, Part(row.transform, text).AddComponent<Text>());
            }
            SetSerializedField(item, "avatar", Part(row.transform, "avatar").AddComponent<Image>());
            SetSerializedField(item, "baseBorder", Part(row.transform, "baseBorder").AddComponent<Image>());
            foreach (string mark in new[] { "highlight", "Place1Border", "Place2Border", "Place3Border" })
            {
                SetSerializedField(item, mark, Part(row.transform, mark));
            }
            return item;
        }

        private static string Text(Component row, string name)
        {
            return row.transform.Find(name).GetComponent<Text>().text;
        }

        [Fact]
        public void TheLeaderboardsPanelAsksSignedOutPlayersToSignInThenListsTheRanksWithTheirOwnRow()
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (int wins in new[] { 2, 5 })
            {
                System.Text.Json.Nodes.JsonNode login = System.Text.Json.Nodes.JsonNode.Parse(Server.Send(new Request("POST", "/users", null, "{\"email\":\"winner" + wins + "@example.com\",\"login_name\":\"winner" + wins + "\",\"password\":\"secret\"}")).Body);
                names[wins] = (string)login["user"]["login_name"];
                Server.Send(new Request("POST", "/leaderboards/won-games/increment", (string)login["access_token"], "{\"total\":" + wins + ",\"weekly\":0}"));
            }
            UserStatistics.UpdateStatistics(0, true, 2);
            // Adding the fields to the loaded prefab is expected to give every row the panel
            // creates the same parts.
            Row(Resources.Load<GameObject>("Prefabs/LeaderboardScore"));
            GameObject panel = new GameObject("Leaderboards");
            // The panel is made inactive first, so the controller's Awake and OnEnable wait until
            // its fields are set by reflection.
            panel.SetActive(false);
            LeaderboardsController leaderboards = panel.AddComponent<LeaderboardsController>();
            foreach (string part in new[] { "Blocker", "NotLoggedInPanel", "LoggedInPanel", "BottomIconsParent" })
            {
                SetSerializedField(leaderboards, part, Part(panel.transform, part));
            }
            foreach (string button in new[] { "RestartButton", "QuitButton" })
            {
                GameObject buttonObject = Part(panel.transform, button);
                buttonObject.AddComponent<Button>();
                SetSerializedField(leaderboards, button, buttonObject);
            }
            Transform scores = Part(panel.transform, "Scores").transform;
            SetSerializedField(leaderboards, "ScoresParent", scores);
            LeaderboardsItem own = Row(Part(panel.transform, "PlayerScore"));
            SetSerializedField(leaderboards, "PlayerScore", own);
            SetSerializedField(leaderboards, "ModeDropdown", Part(panel.transform, "Mode").AddComponent<Dropdown>());
            SetSerializedField(leaderboards, "scrollbar", Part(panel.transform, "Scrollbar").AddComponent<Scrollbar>());
            SetSerializedField(leaderboards, "scrollRect", Part(panel.transform, "Scroll").AddComponent<ScrollRect>());

            leaderboards.Init();
            Frames();

            Assert.True(panel.transform.Find("NotLoggedInPanel").gameObject.activeSelf);
            Assert.False(panel.transform.Find("LoggedInPanel").gameObject.activeSelf);
            Assert.False(panel.transform.Find("RestartButton").gameObject.activeSelf);
            Assert.Equal(0, scores.childCount);
            // Signed out, the panel lists no rows, and the player's own row shows "-" for rank and
            // the locally kept win count of 1.
            Assert.Equal(new[] { "-", "1" }, new[] { Text(own, "rank"), Text(own, "score") });

            leaderboards.OnSignInClicked();
            // Signing in from the panel creates a new account through the popups, which also
            // publishes the kept win.
            PopupAnswers.CreateAccount("walker@example.com", "walker", "secret");
            Frames();

            Assert.True(panel.transform.Find("LoggedInPanel").gameObject.activeSelf);
            Assert.False(panel.transform.Find("NotLoggedInPanel").gameObject.activeSelf);
            LeaderboardsItem[] rows = scores.GetComponentsInChildren<LeaderboardsItem>();
            // Ranks follow the win totals 5, 2 and the player's 1.
            Assert.Equal(new[] { "1 " + names[5] + " 5", "2 " + names[2] + " 2", "3 " + Account.User.login_name + " 1" },
                rows.Select(row => Text(row, "rank") + " " + Text(row, "playerName") + " " + Text(row, "score")));
            Assert.True(rows[0].transform.Find("Place1Border").gameObject.activeSelf);
            // The first row is expected to show its top-place border in place of the base border
            // image.
            Assert.False(rows[0].transform.Find("baseBorder").GetComponent<Image>().enabled);
            Assert.True(rows[2].transform.Find("Place3Border").gameObject.activeSelf);
            // The player's own row repeats rank 3 and is highlighted.
            Assert.Equal(new[] { "3", Account.User.login_name, "1" }, new[] { Text(own, "rank"), Text(own, "playerName"), Text(own, "score") });
            Assert.True(own.transform.Find("highlight").gameObject.activeSelf);
        }
    }
}
