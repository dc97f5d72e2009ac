// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: no native game service (Game Center,
// Google Play Games) is here. The default platform's local user is never authenticated: Authenticate and
// the reports answer false; ShowLeaderboardUI only logs. A stand-in for a game service can replace it
// through Social.Active.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>The platform used when no game service is active (not a Unity type).</summary>
    internal sealed class NoGameService : ISocialPlatform
    {
        sealed class User : ILocalUser
        {
            public string userName => "";
            public string id => "";
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("[Social] Authenticate: no game service here");
                callback?.Invoke(false);
            }
        }

        readonly User m_User = new User();

        public ILocalUser localUser => m_User;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);

        public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);

        public void ShowAchievementsUI() => Debug.Log("[Social] ShowAchievementsUI: no game service here");

        public void ShowLeaderboardUI() => Debug.Log("[Social] ShowLeaderboardUI: no game service here");
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get => s_Active ?? (s_Active = new NoGameService());
            set => s_Active = value;
        }

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Active.ReportProgress(achievementID, progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) =>
            Active.ReportScore(score, board, callback);

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}
