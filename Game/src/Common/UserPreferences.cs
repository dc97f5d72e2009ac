/*
 * Keeps the game's persistent settings, flags, identifiers and rate-app counters in Unity
 * `PlayerPrefs` under fixed string keys. Booleans are stored as ints 0/1 and read back through
 * `Convert.ToBoolean`. Volumes and animation speed are floats clamped to 0..1 on write. Each
 * getter supplies its own default when the key is absent. Each setter calls `PlayerPrefs.Save`
 * right after writing, so every change is flushed at once rather than batched. The device id is
 * the one value created on read: generated the first time it is requested, then stored and reused.
 */
using System;
using UnityEngine;

namespace Common
{
	public static class UserPreferences
	{
		/// <summary>
		/// These string values are the keys on disk. Renaming one strands data saved under the old
		/// key, and its getter then falls back to the default. `ONIVERSE_UNLOCKED_PREF` stores
		/// "OniversesUnlocked" and `RATE_APP_RATED` stores "RateAppRate", which do not match the
		/// constant names.
		/// </summary>
		private const string DEVICE_ID = "DeviceId";
		private const string LANGUAGE_PREF = "Language";
		private const string MUSIC_VOLUME_PREF = "MusicVolume";
		private const string SOUND_VOLUME_PREF = "SoundVolume";
		private const string MUSIC_MUTED_PREF = "MusicMuted";
		private const string SOUND_MUTED_PREF = "SoundMuted";
		private const string NOTIFICATIONS_PREF = "Notifications";
		private const string FRAME_RATE_LIMITED_PREF = "FrameRate";
		private const string NOTIFICATIONS_REQUESTED = "NotificationsRequested";
		private const string ANIMATION_SPEED_PREF = "AnimationSpeed";
		private const string GLYPHS_UNLOCKED_PREF = "GlyphsUnlocked";
		private const string GLYPHS_ENABLED_PREF = "GlyphsEnabled";
		private const string CROSSROADS_UNLOCKED_PREF = "CrossroadsUnlocked";
		private const string CROSSROADS_ENABLED_PREF = "CrossroadsEnabled";
		private const string ONIVERSE_UNLOCKED_PREF = "OniversesUnlocked";
		private const string ONIVERSE_ENABLED_PREF = "OniverseEnabled";
		private const string CROSSROADS_INTERSECTION_PREF = "CrossroadsIntersection";
		private const string FIRST_GAME_INCENTIVISED_PREF = "FirstGameIncentivised";
		private const string FIRST_LOGIN_PREF = "FirstLogin";
		private const string MOREGAMES_TIME_PREF = "MoreGamesTime";
		private const string TUTORIAL_PLAYED_OR_SKIPPED_PREF = "TutorialPlayedOrSkipped";
		private const string IS_FIRST_RUN_PREF = "IsFirstRun";
		private const string USER_ID_PREF = "UserID";
		private const string GOOGLE_SERVICES_LOGIN_REQUESTED = "GoogleServicesRequested";
		private const string LAST_FIBONACCI = "LastFibonacci";
		private const string GAMES_TO_NEXT_RATE_APP = "GamesToNextRateApp";
		private const string RATE_APP_RATED = "RateAppRate";
		private const string RATE_APP_DONT_ASK = "RateAppDontAsk";
		private const string REFRESH_TOKEN = "RefreshToken";
		private const string LOST_DETECTION_PREF = "LostDetection";

		private static bool steamOniverseUnlocked;
		private static bool steamCrossroadsUnlocked = false;

		/// <summary>
		/// Returns the stored id, or builds, stores and returns a new one when the key is missing
		/// or empty. Later calls then get the same value until `PlayerPrefs` is cleared.
		/// </summary>
		public static string GetDeviceId ()
		{
			string deviceId = PlayerPrefs.GetString (DEVICE_ID, string.Empty);
			if (string.IsNullOrEmpty (deviceId)) {
				// The text is the Guid followed directly by the current UTC time.
				// `DateTime.ToString()` uses the current culture, so the time part's format varies
				// by device locale.
				deviceId = Guid.NewGuid ().ToString () + DateTime.UtcNow.ToString ();
				PlayerPrefs.SetString (DEVICE_ID, deviceId);
				// Flushed immediately, so an unsaved id cannot be lost and regenerated on the next
				// launch.
				PlayerPrefs.Save ();
			}
			return deviceId;
		}

		public static LanguagePref GetLanguage ()
		{
			// The int-to-enum cast is unchecked: a stored number with no matching `LanguagePref`
			// member comes back as that raw value.
			return (LanguagePref)PlayerPrefs.GetInt (LANGUAGE_PREF, (int)LanguagePref.NotSet);
		}

		public static float GetMusicVolume ()
		{
			// Half volume when never set; the clamp applies only on write.
			return PlayerPrefs.GetFloat (MUSIC_VOLUME_PREF, 0.5f);
		}

		public static float GetSoundVolume ()
		{
			return PlayerPrefs.GetFloat (SOUND_VOLUME_PREF, 0.5f);
		}

		public static bool GetMusicMuted ()
		{
			// Any nonzero stored int reads as true, 0 as false.
			return Convert.ToBoolean (PlayerPrefs.GetInt (MUSIC_MUTED_PREF, 0));
		}

		public static bool GetSoundMuted ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (SOUND_MUTED_PREF, 0));
		}

		public static bool GetIsFirstRun ()
		{
			// Defaults to true, so a fresh install reports a first run until false is saved.
			// `GetNotifications` and `GetFirstLogin` share this true default; the other flags
			// default to false.
			return Convert.ToBoolean (PlayerPrefs.GetInt (IS_FIRST_RUN_PREF, 1));
		}

		public static bool GetLostDetection ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (LOST_DETECTION_PREF, 0));
		}

		public static bool GetNotifications ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (NOTIFICATIONS_PREF, 1));
		}

		public static bool GetFrameRateLimited ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (FRAME_RATE_LIMITED_PREF, 0));
		}

		public static bool GetNotificationsRequested ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (NOTIFICATIONS_REQUESTED, 0));
		}

		public static bool GetGoogleServicesRequested ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (GOOGLE_SERVICES_LOGIN_REQUESTED, 0));
		}

		public static float GetAnimationSpeed ()
		{
			return PlayerPrefs.GetFloat (ANIMATION_SPEED_PREF, 0.5f);
		}

		public static bool GetGlyphsUnlocked ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (GLYPHS_UNLOCKED_PREF, 0));
		}

		public static bool GetGlyphsEnabled ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (GLYPHS_ENABLED_PREF, 0));
		}

		public static bool GetCrossroadsUnlocked ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (CROSSROADS_UNLOCKED_PREF, 0));
		}

		public static bool GetCrossroadsEnabled ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (CROSSROADS_ENABLED_PREF, 0));
		}

		public static bool GetOniverseUnlocked ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (ONIVERSE_UNLOCKED_PREF, 0));
		}

		public static bool GetOniverseEnabled ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (ONIVERSE_ENABLED_PREF, 0));
		}

		public static bool GetCrossroadsIntersection ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (CROSSROADS_INTERSECTION_PREF, 0));
		}

		public static bool GetAnyPaidExpansionUnlocked ()
		{
			// True when either stored flag is nonzero; glyphs are not counted.
			return GetCrossroadsUnlocked () || GetOniverseUnlocked ();
		}

		public static bool GetFirstGameIncentivised ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (FIRST_GAME_INCENTIVISED_PREF, 0));
		}

		public static string GetUserID ()
		{
			return PlayerPrefs.GetString (USER_ID_PREF, string.Empty);
		}

		public static bool GetFirstLogin ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (FIRST_LOGIN_PREF, 1));
		}

		public static bool GetTutorialPlayedOrSkipped ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (TUTORIAL_PLAYED_OR_SKIPPED_PREF, 0));
		}

		public static int GetLastFibonacci ()
		{
            // Default 1, so with nothing stored `GetNextFibonacci(1)` yields 2.
            return PlayerPrefs.GetInt(LAST_FIBONACCI, 1);
        }
        /// <summary>
        /// Returns the first Fibonacci number greater than `lastFibonacci`, starting from 2. For
        /// input 2, `next` becomes 2, then 3, which exceeds 2, so it returns 3. For input 5 it
        /// walks 2, 3, 5, 8 and returns 8. Zero or negative input skips the loop and returns 2.
        /// </summary>
        public static int GetNextFibonacci(int lastFibonacci) {
            int next = 2, prev = 1, nPrev = 1;
            // The loop also stops once `next` reaches 10000 or more, so the result never exceeds
            // 10946. An input of 10946 or above therefore returns 10946.
            while(next <= lastFibonacci && next < 10000) {
                next = prev + nPrev;
                prev = nPrev;
                nPrev = next;
            }
            return next;
        }

		public static bool GetRateAppRated ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (RATE_APP_RATED, 0));
		}

		public static bool GetRateAppDontAsk ()
		{
			return Convert.ToBoolean (PlayerPrefs.GetInt (RATE_APP_DONT_ASK, 0));
		}

		public static int GetGamesToNextRateApp ()
		{
			return PlayerPrefs.GetInt (GAMES_TO_NEXT_RATE_APP, 1);
		}

		public static string GetRefreshToken ()
		{
			return PlayerPrefs.GetString (REFRESH_TOKEN, string.Empty);
		}

		public static string GetMoreGamesTime ()
		{
			return PlayerPrefs.GetString (MOREGAMES_TIME_PREF, string.Empty);
		}

		public static void SetLanguage (LanguagePref lang)
		{
			PlayerPrefs.SetInt (LANGUAGE_PREF, (int)lang);
			PlayerPrefs.Save ();
		}

		public static void SetMusicVolume (float value)
		{
			// Clamped to 0..1: 1.3 is stored as 1 and -0.2 as 0.
			value = value < 0 ? 0 : value;
			value = value > 1 ? 1 : value;
			PlayerPrefs.SetFloat (MUSIC_VOLUME_PREF, value);
			PlayerPrefs.Save ();
		}

		public static void SetSoundVolume (float value)
		{
			value = value < 0 ? 0 : value;
			value = value > 1 ? 1 : value;
			PlayerPrefs.SetFloat (SOUND_VOLUME_PREF, value);
			PlayerPrefs.Save ();
		}

		public static void SetMusicMuted (bool value)
		{
			PlayerPrefs.SetInt (MUSIC_MUTED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetSoundMuted (bool value)
		{
			PlayerPrefs.SetInt (SOUND_MUTED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetIsFirstRun (bool value)
		{
			PlayerPrefs.SetInt (IS_FIRST_RUN_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetLostDetection (bool value)
		{
			PlayerPrefs.SetInt (LOST_DETECTION_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetGlyphsUnlocked (bool value)
		{
			PlayerPrefs.SetInt (GLYPHS_UNLOCKED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetGlyphsEnabled (bool value)
		{
			PlayerPrefs.SetInt (GLYPHS_ENABLED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetCrossroadsUnlocked (bool value)
		{
			PlayerPrefs.SetInt (CROSSROADS_UNLOCKED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetCrossroadsEnabled (bool value)
		{
			PlayerPrefs.SetInt (CROSSROADS_ENABLED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetOniverseUnlocked (bool value)
		{
			PlayerPrefs.SetInt (ONIVERSE_UNLOCKED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetOniverseEnabled (bool value)
		{
			PlayerPrefs.SetInt (ONIVERSE_ENABLED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetCrossroadsIntersection (bool value)
		{
			PlayerPrefs.SetInt (CROSSROADS_INTERSECTION_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetNotifications (bool value)
		{
			PlayerPrefs.SetInt (NOTIFICATIONS_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Writes the same key that `GetFrameRateLimited` reads.
		/// </summary>
		public static void SetFrameRate (bool value)
		{
			PlayerPrefs.SetInt (FRAME_RATE_LIMITED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetNotificationsRequested (bool value)
		{
			PlayerPrefs.SetInt (NOTIFICATIONS_REQUESTED, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetGoogleServicesRequested (bool value)
		{
			PlayerPrefs.SetInt (GOOGLE_SERVICES_LOGIN_REQUESTED, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetAnimationSpeed (float value)
		{
			value = value < 0 ? 0 : value;
			value = value > 1 ? 1 : value;
			PlayerPrefs.SetFloat (ANIMATION_SPEED_PREF, value);
			PlayerPrefs.Save ();
		}

		public static void SetFirstGameIncentivised (bool value)
		{
			PlayerPrefs.SetInt (FIRST_GAME_INCENTIVISED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Stored verbatim; `GetUserID` returns an empty string until this has been called.
		/// </summary>
		public static void SetUserID (string value)
		{
			PlayerPrefs.SetString (USER_ID_PREF, value);
			PlayerPrefs.Save ();
		}

		public static void SetFirstLogin (bool value)
		{
			PlayerPrefs.SetInt (FIRST_LOGIN_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetTutorialPlayedOrSkipped (bool value)
		{
			PlayerPrefs.SetInt (TUTORIAL_PLAYED_OR_SKIPPED_PREF, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Stored as given with no check that it is a Fibonacci number; `GetNextFibonacci` accepts
		/// any int.
		/// </summary>
		public static void SetLastFibonacci (int value)
		{
			PlayerPrefs.SetInt (LAST_FIBONACCI, value);
			PlayerPrefs.Save ();
		}

		public static void SetRateAppRated (bool value)
		{
			PlayerPrefs.SetInt (RATE_APP_RATED, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		public static void SetRateAppDontAsk (bool value)
		{
			PlayerPrefs.SetInt (RATE_APP_DONT_ASK, Convert.ToInt32 (value));
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// No bounds check on the value; the getter's default is 1.
		/// </summary>
		public static void SetGamesToNextRateApp (int value)
		{
			PlayerPrefs.SetInt (GAMES_TO_NEXT_RATE_APP, value);
			PlayerPrefs.Save ();
		}

		public static void SetRefreshToken (string value)
		{
			PlayerPrefs.SetString (REFRESH_TOKEN, value);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Kept as an opaque string; nothing here parses it, and the getter returns empty when it
		/// was never set.
		/// </summary>
		public static void SetMoreGamesTime (string value)
		{
			PlayerPrefs.SetString (MOREGAMES_TIME_PREF, value);
			PlayerPrefs.Save ();
		}
	}
}
