/*
 * Tests achievements and native score publishing: the local record in PlayerPrefs, its reset, and
 * what Init does with and without a signed-in native game service. The nested service acts as both
 * the platform and its local user. It answers every callback with success at once and logs each
 * report as text so the tests can look for it.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

namespace Game.Tests.Services
{
    public class AchievementsTests : ServicesFixture
    {
        /// <summary>
        /// A native game service the player is signed in to, keeping what it was told.
        /// </summary>
        private class SignedInGameService : ISocialPlatform, ILocalUser
        {
            /// <summary>
            /// Each entry is "achievement progress" or "board score", joined by a space.
            /// </summary>
            public readonly List<string> Reports = new List<string>();

            public ILocalUser localUser { get { return this; } }
            public string userName { get { return "walker"; } }
            public string id { get { return "1"; } }
            public bool authenticated { get { return true; } }

            public void Authenticate(Action<bool> callback)
            {
                callback(true);
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback)
            {
                Reports.Add(achievementID + " " + progress);
                callback(true);
            }

            public void ReportScore(long score, string board, Action<bool> callback)
            {
                Reports.Add(board + " " + score);
                callback(true);
            }

            public void ShowAchievementsUI()
            {
            }

            public void ShowLeaderboardUI()
            {
            }
        }

        /// <summary>
        /// An achievement counts as unlocked when its PlayerPrefs flag is 1; a missing key reads as
        /// 0.
        /// </summary>
        private static bool Unlocked(AchievementType type)
        {
            return PlayerPrefs.GetInt("Achievement" + type + "Unlocked", 0) == 1;
        }

        [Fact]
        public void AchievementsAreUnlockedAndIncrementedInTheLocalRecord()
        {
            UserStatistics.SetArchitectUsed(true);
            UserStatistics.SetChromaticChaosUsed(true);
            UserStatistics.SetCyclobotUsed(true);
            UserStatistics.SetHammerbirdUsed(true);
            UserStatistics.SetHarpoonHunter(true);
            UserStatistics.SetMirrorUsed(true);
            UserStatistics.SetSquirrelSpiesUsed(true);
            UserStatistics.SetTreasureKeeperUsed(true);

            // All eight denizen flags are set before the check, which is expected to unlock
            // AllDenizens.
            UserStatistics.CheckDenizenAchievement();
            // Nine increments of 1 stay below the WinGamesLvl1 threshold; the tenth, below, is
            // expected to unlock it.
            for (int win = 0; win < 9; win++)
            {
                AchievementsManager.Instance.IncrementAchievement(AchievementType.WinGamesLvl1, 1);
            }

            Assert.True(Unlocked(AchievementType.AllDenizens));
            Assert.False(Unlocked(AchievementType.WinGamesLvl1));
            AchievementsManager.Instance.IncrementAchievement(AchievementType.WinGamesLvl1, 1);
            Assert.True(Unlocked(AchievementType.WinGamesLvl1));
        }

        [Fact]
        public void ResettingClearsTheLocalRecord()
        {
            AchievementsManager.Instance.UnlockAchievement(AchievementType.WinGame);
            AchievementsManager.Instance.IncrementAchievement(AchievementType.Lose, 1);

            AchievementsManager.Instance.ResetAllAchievements();

            Assert.False(Unlocked(AchievementType.WinGame));
            // After the reset, even 99 more increments are expected to leave Lose locked.
            AchievementsManager.Instance.IncrementAchievement(AchievementType.Lose, 99);
            Assert.False(Unlocked(AchievementType.Lose));
        }

        [Fact]
        public void WithoutANativeGameServiceNativeScoresStayPending()
        {
            bool authenticated = false;
            AchievementsManager.Instance.OnAuthenticated += () => authenticated = true;
            // Score attack is turned on before the win so the test can check the pending best
            // score.
            GameSettings.Instance.IsScoreAttack = true;

            AchievementsManager.Instance.Init();
            // With no Social.Active set, Init is expected not to authenticate, so the win stays
            // counted as one to publish natively.
            UserStatistics.UpdateStatistics(7000, true, 1);

            Assert.False(authenticated);
            Assert.False(UserStatistics.IsBestScorePublishedNative());
            Assert.Equal(1, UserStatistics.GetWinsToPublishNative());
        }

        [Fact]
        public void SigningInToANativeGameServiceReportsWhatWasKeptLocally()
        {
            GameSettings.Instance.IsScoreAttack = true;
            UserStatistics.UpdateStatistics(7000, true, 1);
            AchievementsManager.Instance.IncrementAchievement(AchievementType.Lose, 25);
            SignedInGameService service = new SignedInGameService();
            // The service is made active before Init, so Init signs in and reports the kept best
            // score of 7000, the kept win and the Lose progress of 25.
            Social.Active = service;

            AchievementsManager.Instance.Init();

            Assert.True(UserStatistics.IsBestScorePublishedNative());
            Assert.Equal(0, UserStatistics.GetWinsToPublishNative());
            Assert.Contains(GPGSIds.achievement_consolation_prize + " 25", service.Reports);
            Assert.Contains("YOUR_BEST_SCORE_LEADERBOARD_ID 7000", service.Reports);
            Assert.Contains("YOUR_WON_GAMES_LEADERBOARD_ID 1", service.Reports);
        }
    }
}
