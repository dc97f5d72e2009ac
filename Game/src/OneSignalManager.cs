/*
 * Sets up OneSignal push notifications once at Start. It registers a handler for opened
 * notifications, applies the player's stored notification preference as the subscription state,
 * and tags players who have glyphs. If the API manager exists at that moment, it also listens for
 * account details and tags the login name; OnDestroy removes that listener only when it was added.
 */
using UnityEngine;

public class OneSignalManager : MonoBehaviour
{
    #region Declarations
    private const string LOGGED_USER_TAG_KEY = "user_id";
    private const string USER_WITH_GLYPHS_TAG_KEY = "has_glyphs";

    /// <summary>
    /// Set only when Start added the listener, so OnDestroy never removes one it did not add.
    /// </summary>
    private bool subscribedToAccountDetails;
    #endregion

    #region Init
	private void Start()
    {
        Debug.Log("Initializing OneSignal");

        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
        .HandleNotificationOpened(HandleNotificationOpened)
        .EndInit();

        OneSignal.SetSubscription(Common.UserPreferences.GetNotifications());

        Debug.Log("OneSignal initialized");

        if(Common.UserPreferences.GetGlyphsUnlocked())
        {
            OneSignal.SendTag(USER_WITH_GLYPHS_TAG_KEY, "yes");
        }

        if(PlayRealAPIManager.Instance != null)
        {
            PlayRealAPIManager.Instance.OnAccountDetailsCallback += SendTagForLoggedUser;
            subscribedToAccountDetails = true;
        }
	}
    #endregion

    #region Main
    private void OnDestroy()
    {
        if(subscribedToAccountDetails && PlayRealAPIManager.Instance != null)
        {
            PlayRealAPIManager.Instance.OnAccountDetailsCallback -= SendTagForLoggedUser;
        }
    }

    public void SendTagForLoggedUser(RentaBex.Common.Plugin.Domain.ApiResponseUser user)
    {
        OneSignal.SendTag(LOGGED_USER_TAG_KEY, user.login_name);
        OneSignal.SendTag(USER_WITH_GLYPHS_TAG_KEY, "yes");
    }

    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
    #endregion
}
