using Common.Music;
using Common.Platforms;
using Common.Sound;
using Localization;
using RentaBex.Common.Plugin.Manager.Event;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Sits in the first scene. Once per run of the app it keeps itself across scene loads,
    /// creates the persistent managers, each on its own child object, and calls their Init in
    /// the order their uses need. A copy met when the first scene loads again removes itself.
    /// </summary>
    public class AppStart : MonoBehaviour
    {
        private static AppStart m_instance;

        private void Awake()
        {
            if (m_instance != null)
            {
                Destroy(gameObject);
                return;
            }
            m_instance = this;
            DontDestroyOnLoad(gameObject);

            // Strings first: the services show localised popups.
            Create<LocalizationManager>().Init();
            Create<AnimationSpeedManager>().Init();
            Create<SoundManager>().Init();
            Create<MusicManager>().Init();
            Create<PopupsController>();

            // Server answers come back through the event queue, so it runs before any sign-in.
            Create<EventManager>().Init();
            AchievementsManager achievements = Create<AchievementsManager>();
            PlayRealAPIManager playReal = Create<PlayRealAPIManager>();
            InAppPurchaseManager purchases = Create<InAppPurchaseManager>();
            // The offline catch-up listens to both sign-ins, so it subscribes before they run.
            Create<OfflineSyncManager>().Init();
            achievements.Init();
            playReal.Init();
            purchases.Init();

            // It subscribes to the account in Start, so it comes after the account manager.
            Create<OneSignalManager>();
            Create<AndroidSpecific>().Init();
        }

        private void OnDestroy()
        {
            if (m_instance == this)
            {
                m_instance = null;
            }
        }

        private T Create<T>() where T : Component
        {
            GameObject manager = new GameObject(typeof(T).Name);
            manager.transform.SetParent(transform, false);
            return manager.AddComponent<T>();
        }
    }
}
