using System;
using System.IO;
using Common;
using Game.GameCommon;
using Logic;
using PlayRealServer;
using RentaBex.Common.Plugin.Manager.Event;
using RentaBex.CrossPromo.Plugin.Manager;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Game.Tests
{
    /// <summary>
    /// The state a new run of the game starts from, for every fixture: PlayerPrefs and saves in a
    /// fresh folder, the engine and the stand-ins emptied, and the static state the engine does not
    /// reset (singletons held through an interface or never destroyed, the event hub, the session
    /// flags and match settings) as a new process has it.
    /// </summary>
    internal static class World
    {
        private static string s_previousFolder;

        /// <summary>
        /// The folder PERSISTENT_DATA_PATH points at.
        /// </summary>
        public static string Folder { get; private set; }

        public static string Fresh()
        {
            s_previousFolder = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
            Folder = Directory.CreateTempSubdirectory("game-tests-").FullName;
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Folder);
            Clear();
            return Folder;
        }

        public static void End()
        {
            Clear();
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", s_previousFolder);
            Directory.Delete(Folder, true);
        }

        private static void Clear()
        {
            PlayerLoop.Reset();
            Server.Reset();
            Amplitude.Reset();
            com.adjust.sdk.Adjust.Reset();
            OneSignal.Reset();
            BillingStandIn.Reset();
            CrossPromoBackend.CrossPromoServer.Reset();
            Social.Active = null;
            // Held through its interface, so a destroyed queue does not read as null.
            EventManager.Instance = null;
            OfflineSyncManager.Instance = null;
            CrossPromoManager.Instance = null;
            GameEventManager.Instance.Reset();
            Card.ResetIds();
            AmplitudeOnirim.CurrentLoginMethod = default(AmplitudeOnirim.ELoginMethod);
            Localization.LocalizationManager.CurrentStringsLanguage = LanguagePref.NotSet;
            Global.ApplicationHasLoaded = false;
            Global.FirstArrivalInMainMenuThisSession = true;
            Global.GameSessionJustCompleted = false;
            Global.GameSessionJustWon = false;
            Global.TimeSpentInAppSinceBoot = Global.TimeSpentInGameSinceBoot = Global.TimeSpentInTutorial = 0f;
            GameSettings settings = GameSettings.Instance;
            settings.IsTutorial = settings.IsTutorialFreePlay = settings.TutorialToFreePlayTransition = false;
            settings.IsGlyphGame = settings.IsCrossroadsGame = settings.IsIntersectionGame = settings.IsOniverseGame = settings.IsScoreAttack = false;
            settings.TutorialFlowProgress = 0;
            settings.MatchID = null;
        }
    }
}
