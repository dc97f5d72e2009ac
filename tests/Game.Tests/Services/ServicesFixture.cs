using System;
using System.Collections.Generic;
using PlayRealServer;
using RentaBex.Common.Plugin.Manager.Event;
using UnityEngine;

namespace Game.Tests.Services
{
    /// <summary>
    /// Fresh PlayerPrefs, engine and stand-ins, and the services created and initialised in the
    /// order the start needs: the event queue, the managers, the offline sync, then the sign-ins.
    /// </summary>
    public abstract class ServicesFixture : IDisposable
    {
        protected ServicesFixture()
        {
            World.Fresh();
            StartServices();
        }

        public void Dispose()
        {
            World.End();
        }

        /// <summary>
        /// What a run of the game starts with; PlayerPrefs and the server keep what they have.
        /// </summary>
        protected static void StartServices()
        {
            EventManager.Instance = null;
            OfflineSyncManager.Instance = null;
            AmplitudeOnirim.Init();
            GameObject services = new GameObject("Services");
            services.AddComponent<Localization.LocalizationManager>().Init();
            services.AddComponent<PopupsController>();
            services.AddComponent<EventManager>().Init();
            services.AddComponent<AchievementsManager>();
            services.AddComponent<PlayRealAPIManager>();
            services.AddComponent<OfflineSyncManager>().Init();
            AchievementsManager.Instance.Init();
            PlayRealAPIManager.Instance.Init();
            Frames();
        }

        /// <summary>
        /// Server answers come back through the event queue; three frames let an answer and the
        /// calls it makes in turn complete.
        /// </summary>
        protected static void Frames(int count = 3)
        {
            for (int i = 0; i < count; i++)
            {
                PlayerLoop.Step(0.02f);
            }
        }

        protected static PlayRealAPIManager Account
        {
            get { return PlayRealAPIManager.Instance; }
        }

        /// <summary>
        /// A new player signs in by creating an account, and closes the AccountCreated notice.
        /// </summary>
        protected static void SignIn()
        {
            Account.Login();
            PopupAnswers.CreateAccount("walker@example.com", "walker", "secret");
            PopupAnswers.Answer(0);
        }

        /// <summary>
        /// A call to the server with the signed-in player's token, as another client of the
        /// account would make it.
        /// </summary>
        protected static Response CallServer(string method, string path, string body = null)
        {
            return Server.Send(new Request(method, path, Account.AuthenticationTokens.access_token, body));
        }

        protected static RentaBex.Common.Plugin.Domain.ApiResponseUser OwnScore(string leaderboardId, string period)
        {
            RentaBex.Common.Plugin.Domain.ApiResponseUser row = null;
            Account.API.GetUserScoreFromLeaderboard(Account.AuthenticationTokens.access_token, Account.User.user_id, leaderboardId, period, user => row = user);
            Frames(1);
            return row;
        }

        protected static IDictionary<string, object> LastEvent(string name)
        {
            IReadOnlyList<Amplitude.LoggedEvent> events = Amplitude.Instance.Events;
            for (int i = events.Count - 1; i >= 0; i--)
            {
                if (events[i].Name == name)
                {
                    return events[i].Properties;
                }
            }
            return null;
        }

        protected static void SetSerializedField(object component, string field, object value)
        {
            component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(component, value);
        }
    }
}
