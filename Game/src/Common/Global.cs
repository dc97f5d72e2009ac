/*
 * Static flags and timers that outlive scene loads, since no scene object holds them; each starts
 * at the value given here, and any code can change it.
 */
namespace Common
{
    /// <summary>
    /// State of the application session, kept across scenes.
    /// </summary>
    public static class Global
    {
        public static bool ApplicationHasLoaded = false;
        public static bool FirstArrivalInMainMenuThisSession = true;
        public static bool GameSessionJustCompleted = false;
        public static bool GameSessionJustWon = false;
        public static float TimeSpentInAppSinceBoot = 0f;
        public static float TimeSpentInGameSinceBoot = 0f;
        public static float TimeSpentInTutorial = 0f;
    }
}
