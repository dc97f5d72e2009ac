// Stand-in for the OneSignal Unity SDK (push notifications): the members the game calls. No push
// service is reachable here; it keeps what it was sent (the app id it was started with, the
// subscription, the tags) so it can be read back.
using System.Collections.Generic;

public static class OneSignal
{
    /// <summary>Only named by the game's OneSignalPlatform interface; no level is ever set.</summary>
    public enum LOG_LEVEL
    {
    }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public class UnityBuilder
    {
        internal string appID;

        /// <summary>No notification is ever opened here, so the handler is never called.</summary>
        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            return this;
        }

        public void EndInit()
        {
            AppId = appID;
        }
    }

    private static readonly Dictionary<string, string> s_tags = new Dictionary<string, string>();

    /// <summary>Not a OneSignal name: the app id of the last finished init, or null.</summary>
    public static string AppId { get; private set; }
    /// <summary>Not a OneSignal name: the subscription last set (OneSignal subscribes by default).</summary>
    public static bool Subscribed { get; private set; } = true;
    /// <summary>Not a OneSignal name: the tags sent, by key.</summary>
    public static IReadOnlyDictionary<string, string> Tags
    {
        get { return new Dictionary<string, string>(s_tags); }
    }

    public static UnityBuilder StartInit(string appID)
    {
        return new UnityBuilder { appID = appID };
    }

    public static void SetSubscription(bool enable)
    {
        Subscribed = enable;
    }

    public static void SendTag(string tagName, string tagValue)
    {
        s_tags[tagName] = tagValue;
    }

    /// <summary>There is no device to ask for push permission here.</summary>
    public static void RegisterForPushNotifications()
    {
    }

    /// <summary>Not a OneSignal name: forgets everything (for tests).</summary>
    public static void Reset()
    {
        s_tags.Clear();
        AppId = null;
        Subscribed = true;
    }
}

public class OSNotificationOpenedResult
{
}
