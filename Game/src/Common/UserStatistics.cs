/*
 * Keeps player statistics, leaderboard publish counters, incentive countdowns and per-denizen
 * usage flags in PlayerPrefs under the key constants below. UpdateStatistics is the end-of-game
 * entry point. It counts the game and, on a win, updates averages, bests and publish counters and
 * sends scores to PlayRealAPIManager and AchievementsManager. It then calls
 * OnlineSynchronizer.SyncOnlineData. Most setters save immediately; the countdown decrement and
 * reset methods do not, so their writes persist at the next Save. The leaderboard context is a
 * bitmask of four DLC flags, wrapped in EncodedLeaderboardContext and stored as JSON.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PlayRealAPI;
using System.Text;
using LitJson;
using Achievements;
using com.adjust.sdk;

namespace Common
{
    public static class UserStatistics
    {
		public const string TOTAL_PLAYED = "TotalPlayed";
		public const string TOTAL_WON = "TotalWon";
		public const string STAT_RESETS = "StatResets";
		public const string WINNING_RATIO = "WinningRatio";
		public const string BEST_REMAINING = "BestRemaining";
		public const string AVERAGE_REMAINING = "AverageRemaining";
		public const string LAUNCHES = "Launches";
		public const string BEST_SCORE = "BestScore";
		public const string BEST_SCORE_PUBLISHED = "BestScorePublished";
		public const string BEST_SCORE_PUBLISHED_NATIVE = "BestScorePublishedNative";
		public const string BEST_SCORE_CONTEXT = "BestScoreContext";
		public const string WINS_TO_PUBLISH = "WinsToPublish";
		public const string WEEKLY_WINS_TO_PUBLISH = "WeeklyWinsToPublish";
		public const string WINS_TO_PUBLISH_NATIVE = "WinsToPublishNative";
		public const string LAST_WIN_TO_PUBLISH_DATE = "LastWinToPublishDate";
		public const string GAMES_LEFT_TO_CROSSROADS_INCENTIVE = "GamesLeftToCrossroadsIncentive";
		public const string GAMES_LEFT_TO_CROSS_PROMO_POPUP = "GamesLeftToCrossPromoIncentive";

		public const string ARCHITECT_USED = "ArchitectUsed";
		public const string CHROMATIC_CHAOS_USED = "ChromaticChaosUsed";
		public const string CYCLOBOT_USED = "CyclobotUsed";
		public const string HAMMERBIRD_USED = "HammerbirdUsed";
		public const string HARPOON_HUNTER_USED = "HarpoonHunterUsed";
		public const string MIRROR_USED = "MirrorUsed";
		public const string SQUIRREL_SPIES_USED = "SquirrelSpiesUsed";
		/// <summary>
		/// The key string is what is already saved on devices; changing it would make stored flags
		/// read as false.
		/// </summary>
		public const string TREASURE_KEEPER_USED = "TresureKeeperUsed";

		public static int GetTotalGamePlayed()
		{
			return PlayerPrefs.GetInt (TOTAL_PLAYED, 0);
		}

		public static int GetTotalGameWon()
		{
			return PlayerPrefs.GetInt (TOTAL_WON, 0);
		}

		public static int GetStatResets()
		{
			return PlayerPrefs.GetInt (STAT_RESETS, 0);
		}

		public static float GetWinningPercentage()
		{
			// With no wins this returns 0, which also avoids dividing 0 by 0 before any game is
			// played. For example, 3 wins out of 12 games gives 25.
			if (GetTotalGameWon () == 0) {
				return 0;
			} else {
				return ((float)GetTotalGameWon ())/((float)GetTotalGamePlayed ())*100f;
			}
		}

		public static int GetBestRemainingCards()
		{
			return PlayerPrefs.GetInt (BEST_REMAINING, 0);
		}

		public static float GetAverageRemainingCards()
		{
			return PlayerPrefs.GetFloat (AVERAGE_REMAINING, 0);
		}

		public static int GetLaunches()
		{
			return PlayerPrefs.GetInt (LAUNCHES, 0);
		}

		public static int GetBestScore()
		{
			return PlayerPrefs.GetInt (BEST_SCORE, 0);
		}

		public static bool IsBestScorePublished()
		{
			return (PlayerPrefs.GetInt (BEST_SCORE_PUBLISHED, 0) == 1);
		}

		public static bool IsBestScorePublishedNative()
		{
			return (PlayerPrefs.GetInt (BEST_SCORE_PUBLISHED_NATIVE, 0) == 1);
		}

		public static string GetBestScoreContextString()
		{
			return PlayerPrefs.GetString (BEST_SCORE_CONTEXT, string.Empty);
		}

		public static int GetWinsToPublish()
		{
			return PlayerPrefs.GetInt (WINS_TO_PUBLISH, 0);
		}

		public static int GetWeeklyWinsToPublish()
		{
			return PlayerPrefs.GetInt (WEEKLY_WINS_TO_PUBLISH, 0);
		}

		public static int GetWinsToPublishNative()
		{
			return PlayerPrefs.GetInt (WINS_TO_PUBLISH_NATIVE, 0);
		}

		public static DateTime GetLastWinToPublishDate()
		{
			// The Unix epoch is the fallback, so a missing or unreadable date counts as earlier
			// than any week start.
			DateTime retDate = new DateTime(1970, 01, 01, 0, 0, 0, 0, DateTimeKind.Utc); 
			DateTime lastWinDate = retDate;
			try { 
				// The date is written with DateTime.ToString and read back with
				// Convert.ToDateTime, both using the current culture. A parse failure is logged
				// and falls back to the epoch.
				lastWinDate = Convert.ToDateTime (PlayerPrefs.GetString (LAST_WIN_TO_PUBLISH_DATE, retDate.ToString ()));
			} catch (Exception e) { 
				Debug.LogError (e.Message);
				lastWinDate = retDate;
			}
			return lastWinDate;
		}

		public static DateTime GetStartOfWeek()
		{
			DateTime now = DateTime.UtcNow;
			// DayOfWeek is 0 for Sunday, so the week starts at Sunday midnight UTC. On a Wednesday
			// (3), three days are subtracted from today's date.
			return now.Date - TimeSpan.FromTicks((int)now.DayOfWeek * TimeSpan.FromDays (1).Ticks);
		}

		public static EncodedLeaderboardContext GetBestScoreContext()
		{
			EncodedLeaderboardContext context = new EncodedLeaderboardContext();
			try { 
				// If parsing the stored JSON throws, the error is logged and the
				// default-constructed context is returned instead.
				context = JsonMapper.ToObject<EncodedLeaderboardContext>(GetBestScoreContextString());
			} catch (Exception e) { 
				if(e != null) { 
					Debug.LogError (e.Message);
				}
			}
			return context;
		}

		public static int GetGamesLeftToCrossroadsIncentive()
		{
			// The countdown defaults to 5, the same value ResetGamesLeftToCrossroadsIncentive
			// writes.
			return PlayerPrefs.GetInt (GAMES_LEFT_TO_CROSSROADS_INCENTIVE, 5);
		}

		public static int GetGamesLeftToCrossPromoPopup()
		{
			// The countdown defaults to 4, the same value ResetGamesLeftToCrossPromoPopup writes.
			return PlayerPrefs.GetInt (GAMES_LEFT_TO_CROSS_PROMO_POPUP, 4);
		}

		public static bool GetArchitectUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (ARCHITECT_USED, 0));
		}

		public static bool GetChromaticChaosUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (CHROMATIC_CHAOS_USED, 0));
		}

		public static bool GetCyclobotUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (CYCLOBOT_USED, 0));
		}

		public static bool GetHammerbirdUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (HAMMERBIRD_USED, 0));
		}

		public static bool GetHarpoonHunter()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (HARPOON_HUNTER_USED, 0));
		}

		public static bool GetMirrorUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (MIRROR_USED, 0));
		}

		public static bool GetSquirrelSpiesUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (SQUIRREL_SPIES_USED, 0));
		}

		public static bool GetTreasureKeeperUsed()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (TREASURE_KEEPER_USED, 0));
		}

		public static void IncrementTotalGamePlayed()
		{
			PlayerPrefs.SetInt (TOTAL_PLAYED, GetTotalGamePlayed () + 1);
			// The crossroads countdown moves only once glyphs are unlocked, and the cross-promo
			// countdown only while no paid expansion is unlocked.
			if (UserPreferences.GetGlyphsUnlocked()) {
				DecrementGamesLeftToCrossroadsIncentive ();
			}
			if (!UserPreferences.GetAnyPaidExpansionUnlocked ()) {
				DecrementGamesLeftToCrossPromoPopup ();
			}
			AdjustEvent ev = null;
			// The switch reads the new total, so the Adjust events fire when the count reaches
			// exactly 1 and 10. After ResetStatistics zeroes the total, they can fire again.
			switch (UserStatistics.GetTotalGamePlayed ()) {
			case 1: // First game
				ev = new AdjustEvent ("ADJUST_EVENT_TOKEN_FIRST_GAME");
				break;
			case 10: // 10 games
				ev = new AdjustEvent ("ADJUST_EVENT_TOKEN_TEN_GAMES");
				break;
			}	
			if (ev != null) {
				Adjust.trackEvent (ev);
			}
			// This Save also persists the countdown decrements above, which do not save on their
			// own.
			PlayerPrefs.Save ();
		}

		public static void SetTotalGamePlayed(int value)
		{
			PlayerPrefs.SetInt (TOTAL_PLAYED, value);
			PlayerPrefs.Save ();
		}

		public static void IncrementTotalGameWon()
		{
			PlayerPrefs.SetInt (TOTAL_WON, GetTotalGameWon () + 1);
			PlayerPrefs.Save ();
		}

		public static void SetTotalGameWon(int value)
		{
			PlayerPrefs.SetInt (TOTAL_WON, value);
			PlayerPrefs.Save ();
		}

		public static void IncrementStatResets()
		{
			PlayerPrefs.SetInt (STAT_RESETS, GetStatResets () + 1);
			PlayerPrefs.Save ();
		}

		public static void SetStatResets(int value)
		{
			PlayerPrefs.SetInt (STAT_RESETS, value);
			PlayerPrefs.Save ();
		}

		public static void SetBestRemainingCards(int newHighest)
		{
			PlayerPrefs.SetInt (BEST_REMAINING, newHighest);
			PlayerPrefs.Save ();
		}
		
		public static void SetAverageRemainingCards(int toAdd)
		{
			// This is a running mean over wins, using the current win count as the old sample
			// size, so it must run before IncrementTotalGameWon. For example, 2 wins averaging 3
			// plus a new value of 6 gives (2*3+6)/3 = 4.
			float newAverage = (GetTotalGameWon() * GetAverageRemainingCards() + toAdd) / (GetTotalGameWon () + 1);
			PlayerPrefs.SetFloat (AVERAGE_REMAINING, newAverage);
			PlayerPrefs.Save ();
		}

		public static void IncrementLaunches()
		{
			PlayerPrefs.SetInt (LAUNCHES, GetLaunches () + 1);
			PlayerPrefs.Save ();
		}

		public static void SetBestScore(int newHighest)
		{
			PlayerPrefs.SetInt (BEST_SCORE, newHighest);
			PlayerPrefs.Save ();
		}

		public static void SetBestScorePublished(bool published)
		{
			PlayerPrefs.SetInt (BEST_SCORE_PUBLISHED, published ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetBestScorePublishedNative(bool published)
		{
			PlayerPrefs.SetInt (BEST_SCORE_PUBLISHED_NATIVE, published ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetBestScoreContext(bool glyphs, bool crossroads, bool intersection, bool oniverse)
		{
			PlayerPrefs.SetString (BEST_SCORE_CONTEXT, UserStatistics.EncodeDLCContextToString(glyphs, crossroads, intersection, oniverse));
			PlayerPrefs.Save ();
		}

		public static void SetWinsToPublish(int wins)
		{
			PlayerPrefs.SetInt (WINS_TO_PUBLISH, wins);
			PlayerPrefs.Save ();
		}

		public static void SetWeeklyWinsToPublish(int wins)
		{
			PlayerPrefs.SetInt (WEEKLY_WINS_TO_PUBLISH, wins);
			PlayerPrefs.Save ();
		}

		public static void SetWinsToPublishNative(int wins)
		{
			PlayerPrefs.SetInt (WINS_TO_PUBLISH_NATIVE, wins);
			PlayerPrefs.Save ();
		}

		public static void SetLastWinToPublishDate(DateTime date)
		{
			PlayerPrefs.SetString (LAST_WIN_TO_PUBLISH_DATE, date.ToString());
			PlayerPrefs.Save ();
		}

		private static void DecrementGamesLeftToCrossroadsIncentive()
		{
			int gamesLeft = GetGamesLeftToCrossroadsIncentive ();
			// The countdown stops at zero and never goes negative.
			if (gamesLeft > 0) {
				PlayerPrefs.SetInt (GAMES_LEFT_TO_CROSSROADS_INCENTIVE, gamesLeft - 1);
			}
		}

		private static void DecrementGamesLeftToCrossPromoPopup()
		{
			int gamesLeft = GetGamesLeftToCrossPromoPopup ();
			if (gamesLeft > 0) {
				PlayerPrefs.SetInt (GAMES_LEFT_TO_CROSS_PROMO_POPUP, gamesLeft - 1);
			}
		}

		public static void ResetGamesLeftToCrossroadsIncentive()
		{
			// This does not call Save; the value persists at the next PlayerPrefs.Save.
			PlayerPrefs.SetInt (GAMES_LEFT_TO_CROSSROADS_INCENTIVE, 5);
		}

		public static void ResetGamesLeftToCrossPromoPopup()
		{
			PlayerPrefs.SetInt (GAMES_LEFT_TO_CROSS_PROMO_POPUP, 4);
		}

		public static void SetArchitectUsed(bool used)
		{
			PlayerPrefs.SetInt (ARCHITECT_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetChromaticChaosUsed(bool used)
		{
			PlayerPrefs.SetInt (CHROMATIC_CHAOS_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetCyclobotUsed(bool used)
		{
			PlayerPrefs.SetInt (CYCLOBOT_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetHammerbirdUsed(bool used)
		{
			PlayerPrefs.SetInt (HAMMERBIRD_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetHarpoonHunter(bool used)
		{
			PlayerPrefs.SetInt (HARPOON_HUNTER_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetMirrorUsed(bool used)
		{
			PlayerPrefs.SetInt (MIRROR_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetSquirrelSpiesUsed(bool used)
		{
			PlayerPrefs.SetInt (SQUIRREL_SPIES_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void SetTreasureKeeperUsed(bool used)
		{
			PlayerPrefs.SetInt (TREASURE_KEEPER_USED, used ? 1 : 0);
			PlayerPrefs.Save ();
		}

		public static void CheckDenizenAchievement()
		{
			// The achievement unlocks only when all eight usage flags are set, so this is checked
			// after a flag changes.
			if (GetArchitectUsed () &&
			    GetChromaticChaosUsed () &&
			    GetCyclobotUsed () &&
			    GetHammerbirdUsed () &&
			    GetHarpoonHunter () &&
			    GetMirrorUsed () &&
			    GetSquirrelSpiesUsed () &&
			    GetTreasureKeeperUsed ()) {
				AchievementsManager.Instance.UnlockAchievement(AchievementType.AllDenizens);
			}
		}

		/// <summary>
		/// cardsLeft and the DLC flags are used only on a victory; losses just count the game
		/// before syncing.
		/// </summary>
		public static void UpdateStatistics(int score, bool isVictory, int cardsLeft = 0, bool glyphs = false, bool crossroads = false, bool intersection = false, bool oniverse = false)
		{
			IncrementTotalGamePlayed ();
			if (isVictory) {
				UpdateVictoryStatistics (score, cardsLeft, glyphs, crossroads, intersection, oniverse);
			} 
			OnlineSynchronizer.SyncOnlineData ();
		}

		public static void ResetStatistics()
		{
			// Best score, publish counters and usage flags are kept. IncrementStatResets saves,
			// which also persists these four writes.
			PlayerPrefs.SetInt (TOTAL_PLAYED, 0);
			PlayerPrefs.SetInt (TOTAL_WON, 0);
			PlayerPrefs.SetInt (BEST_REMAINING, 0);
			PlayerPrefs.SetFloat (AVERAGE_REMAINING, 0);
			IncrementStatResets ();
			OnlineSynchronizer.SyncOnlineData ();
		}

		private static void UpdateVictoryStatistics(int score, int cardsLeft, bool glyphs, bool crossroads, bool intersection, bool oniverse)
		{
			// The order matters: the average must be updated before the win count grows.
			SetAverageRemainingCards (cardsLeft);
			IncrementTotalGameWon ();
			// The check uses <=, so a tie rewrites the same best value.
			if (GetBestRemainingCards () <= cardsLeft) {
				SetBestRemainingCards (cardsLeft);
			}
			// Scores are published only in score attack outside tutorial free play. Each such win
			// sends the score with true as the last argument. A new best sends it again with false
			// and also resets both published flags.
			if (!GameSettings.Instance.IsTutorialFreePlay && GameSettings.Instance.IsScoreAttack) {
				PlayRealAPIManager.Instance.PublishScore ("global", score, UserStatistics.EncodeDLCContextToString(glyphs, crossroads, intersection, oniverse), true);
				if (GetBestScore () <= score) {
					SetBestScore (score);
					SetBestScoreContext (glyphs, crossroads, intersection, oniverse);
					SetBestScorePublished (false);
					PlayRealAPIManager.Instance.PublishScore ("global", score, UserStatistics.EncodeDLCContextToString(glyphs, crossroads, intersection, oniverse), false);
                
					SetBestScorePublishedNative (false);
					AchievementsManager.Instance.PublishScore (score, "LEADERBOARD_ID_BEST_SCORE");
				}
			}

			if (!GameSettings.Instance.IsTutorialFreePlay) {
				SetWinsToPublish (GetWinsToPublish () + 1);
				// The previous win date is read before SetLastWinToPublishDate overwrites it
				// below.
				DateTime lastWinToPublishDate = GetLastWinToPublishDate ();
				
				// A last win before this week's Sunday start restarts the weekly count at 1. For
				// example, a last win on Saturday followed by one on Monday resets the count,
				// while two wins on Monday make it 2.
				if ((GetStartOfWeek () - lastWinToPublishDate).Ticks > 0) {
					SetWeeklyWinsToPublish (1);
				} else {
					SetWeeklyWinsToPublish (GetWeeklyWinsToPublish () + 1);
				}
				SetLastWinToPublishDate (DateTime.UtcNow);
				// The cumulative totals are passed, not a delta of one.
				PlayRealAPIManager.Instance.IncrementScore ("won-games", GetWinsToPublish(), GetWeeklyWinsToPublish());

				// The native counter is kept separately from WinsToPublish and is sent to
				// AchievementsManager.
				SetWinsToPublishNative (GetWinsToPublishNative () + 1);
				AchievementsManager.Instance.IncrementScore (GetWinsToPublishNative (), "LEADERBOARD_ID_WON_GAMES");
			}
		}

        /// <summary>
        /// Encodes the DLC context as boolean flags and serializes it into JSON
        /// </summary>
        /// <returns>The encoded DLC context as a JSON string.</returns>
        /// <param name="glyphs">If set to <c>true</c> glyphs.</param>
        /// <param name="crossroads">If set to <c>true</c> crossroads.</param>
        /// <param name="intersection">If set to <c>true</c> intersection.</param>
        /// <param name="oniverse">If set to <c>true</c> oniverse.</param>
        public static string EncodeDLCContextToString(bool glyphs, bool crossroads, bool intersection, bool oniverse) {
            return JsonMapper.ToJson(EncodeDLCContext(glyphs, crossroads, intersection, oniverse));
        }
        
        /// <summary>
        /// Encodes the DLC context as boolean flags
        /// </summary>
        /// <returns>The encoded DLC context.</returns>
        /// <param name="glyphs">If set to <c>true</c> glyphs.</param>
        /// <param name="crossroads">If set to <c>true</c> crossroads.</param>
        /// <param name="intersection">If set to <c>true</c> intersection.</param>
        /// <param name="oniverse">If set to <c>true</c> oniverse.</param>
        public static EncodedLeaderboardContext EncodeDLCContext(bool glyphs, bool crossroads, bool intersection, bool oniverse) {
            // Bit layout: glyphs 1, crossroads 2, intersection 4, oniverse 8. For example, glyphs
            // plus oniverse encodes as 9 and is stored as the string "9".
            int encoded = 0;
            int flag = 1;
            encoded += glyphs ? flag : 0;
            flag *= 2;
            encoded += crossroads ? flag : 0;
            flag *= 2;
            encoded += intersection ? flag : 0;
            flag *= 2;
            encoded += oniverse ? flag : 0;
            flag *= 2;
            return new EncodedLeaderboardContext() { dlc = encoded.ToString() };
        }
    }
}
