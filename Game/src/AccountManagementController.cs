/*
 * Runs the account screen. OnEnable hides the Steam controls and fills the login label from the
 * user already cached in PlayRealAPIManager. It then asks for fresh account details and subscribes
 * RefreshAccountDetails to their reply, and OnDisable removes that subscription so that repeated
 * enable/disable cycles do not stack handlers. The public On...Clicked methods are UI button
 * handlers. The edit-profile and support handlers first ask for confirmation in a two-button
 * popup. The Steam unlink handler subscribes to the success and error events, and whichever
 * handler runs removes both subscriptions. AccountCreationData is a plain pair of an email and a
 * spam flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;
using RentaBex.Common.Plugin.Domain;
using System.Collections.Generic;
using Common.Menu;

public class AccountManagementController : MonoBehaviour
{
    /// <summary>
    /// Within this class, only OnDisconnectClicked uses this, calling OnRearPanelClick on it after
    /// a logout.
    /// </summary>
    [SerializeField]
    public UIPanelController m_uiPanelController;

    //Panel
    [SerializeField]
    private Transform   m_accountManagementPanel;

    //AccountDetails
    [SerializeField]
    private Text        m_loginLabel;
    [SerializeField]
    private Text        m_emailLabel;
    [SerializeField]
    private Text        m_steamLabel;

    //Steam Part
    [SerializeField]
    private GameObject m_unlinkSteamButton;	

	void OnEnable () 
    {
        // The Steam controls start hidden on every enable. Only ShowSteamRelatedForCurrent shows
        // them, and it passes the current Steam user's ID.
        ShowSteamRelated(false, string.Empty);

        if (PlayRealAPIManager.Instance != null)
        {
            // The cached user fills the label at once, giving for example "dreamer #42" for login
            // "dreamer" and id 42. The result of GetAccountDetails is applied later by
            // RefreshAccountDetails through OnAccountDetailsCallback.
            if (PlayRealAPIManager.Instance.Authenticated == true && PlayRealAPIManager.Instance.User != null)
            {
                m_loginLabel.text = PlayRealAPIManager.Instance.User.login_name + " #" + PlayRealAPIManager.Instance.User.user_id;
                PlayRealAPIManager.Instance.GetAccountDetails();
            }

            // This subscription is made even when the user is not authenticated, so details
            // delivered later still update the labels while the panel is enabled.
            PlayRealAPIManager.Instance.OnAccountDetailsCallback += RefreshAccountDetails;
        }
	}

    void Start()
    {
        // In portrait the panel keeps its size; in landscape it is scaled uniformly to 0.72. The
        // value is fixed once, when MultiResolutionConstants is first used.
        m_accountManagementPanel.localScale = Common.MultiResolution.MultiResolutionConstants.GenericPanelScale;
    }

    void RefreshAccountDetails(ApiResponseUser user)
    {
        // A null user is ignored. The label checks keep a missing serialized reference from
        // throwing here; the email label is left untouched in that case.
        if (user != null && m_loginLabel != null && m_emailLabel != null)
        {
            m_loginLabel.text = user.login_name + " #" + user.user_id;
            m_emailLabel.text = user.email;
        }
    }

    void ShowSteamRelatedForCurrent()
    {
        // The label shows the numeric string of the Steamworks CSteamID of the signed-in Steam
        // user.
        ShowSteamRelated(true, SteamUser.GetSteamID().ToString());
    }

    /// <summary>
    /// The steamId is only read when value is true; hiding the controls leaves the label's old text
    /// in place.
    /// </summary>
    void ShowSteamRelated(bool value, string steamId = "")
    {
        m_unlinkSteamButton.SetActive(value);
        m_steamLabel.gameObject.SetActive(value);
        
        if (value == true)
        {
            // The text is the localized "BoundSteamAccountLabel" string, followed by " #" and the
            // ID.
            m_steamLabel.text = Localization.LocalizationManager.Instance.GetString("BoundSteamAccountLabel") + " #" + steamId;
        }
    }


    /* Events Callers */
    public void OnResetPasswordClicked()
    {
        // When no manager exists or the user is not authenticated, the click does nothing.
        if (PlayRealAPIManager.Instance != null && PlayRealAPIManager.Instance.Authenticated)
            PlayRealAPIManager.Instance.ResetPassword();
    }

    public void OnEditProfileClicked()
    {
        // Launch a popup to antecipate the user
        if (PopupsController.Instance != null)
        {
            string title = Localization.LocalizationManager.Instance.GetString("OpenEditProfileTitleId");
            string message = Localization.LocalizationManager.Instance.GetString("OpenEditProfileMessageId");
            List<string> buttons = new List<string>() 
            { 
                Localization.LocalizationManager.Instance.GetString("GenericButtonOkId"),
                Localization.LocalizationManager.Instance.GetString("GenericButtonCancelId")
            };

            // Button labels and actions pair by index: the first (OK) opens the account web page
            // in the browser, and the second (Cancel) only closes the popup.
            PopupsController.Instance.ShowMultipleChoicePopup(title,
                                                              message,
                                                              buttons,
                                                              EPopupQueue.Low,
                                                              new List<System.Action>()
                                                              {
                                                                  () =>
                                                                  {
                                                                      Application.OpenURL("https://www.publisher.example/en/myaccount/");
                                                                  },
                                                                  () =>
                                                                  {
                                                                      // Do nothing
                                                                  }
                                                              },
                                                              1, 0);
        }
    }

    public void OnSupportClicked()
    {
        // Launch a popup to antecipate the user
        if (PopupsController.Instance != null)
        {
            string title = Localization.LocalizationManager.Instance.GetString("OpenSupportTitleId");
            string message = Localization.LocalizationManager.Instance.GetString("OpenSupportMessageId");
            List<string> buttons = new List<string>() 
            { 
                Localization.LocalizationManager.Instance.GetString("GenericButtonOkId"),
                Localization.LocalizationManager.Instance.GetString("GenericButtonCancelId")
            };

            // This uses the same index pairing as the edit-profile popup: OK opens the support web
            // page, and Cancel does nothing.
            PopupsController.Instance.ShowMultipleChoicePopup(title,
                                                              message,
                                                              buttons,
                                                              EPopupQueue.Low,
                                                              new List<System.Action>()
                                                              {
                                                                  () =>
                                                                  {
                                                                      Application.OpenURL("https://support.example/a/onirim/");
                                                                  },
                                                                  () =>
                                                                  {
                                                                      // Do nothing
                                                                  }
                                                              },
                                                              1, 0);
        }
    }


    public void OnDisconnectClicked()
    {
        if (PlayRealAPIManager.Instance != null && PlayRealAPIManager.Instance.Authenticated)
        {
            // The logout happens before the panel controller is told to leave this screen.
            PlayRealAPIManager.Instance.Logout();
            m_uiPanelController.OnRearPanelClick();
        }
    }

    public void OnUnlinkSteamClicked()
    {
        if (PlayRealAPIManager.Instance != null && PlayRealAPIManager.Instance.Authenticated)
        {
            // Both events are subscribed for each request. OnUnlinkSteamSuccess and
            // OnUnlinkSteamError each remove both subscriptions, so one outcome clears them for
            // that request.
            PlayRealAPIManager.Instance.UnlinkSteamAccount();
            PlayRealAPIManager.Instance.OnUnlinkSteamSuccess += OnUnlinkSteamSuccess;
            PlayRealAPIManager.Instance.OnUnlinkSteamError += OnUnlinkSteamError;
        }
    }

    public void OnUnlinkSteamSuccess()
    {
        // After a successful unlink, the Steam button and label are hidden.
        ShowSteamRelated(false, string.Empty);

        PlayRealAPIManager.Instance.OnUnlinkSteamSuccess -= OnUnlinkSteamSuccess;
        PlayRealAPIManager.Instance.OnUnlinkSteamError -= OnUnlinkSteamError;
    }

    public void OnUnlinkSteamError(string error)
    {
        // The error text from the server becomes the popup body, under a localized title with a
        // single OK button.
        if (PopupsController.Instance != null) PopupsController.Instance.ShowMultipleChoicePopup(Localization.LocalizationManager.Instance.GetString("SteamUnlinkErrorTitleId"), error, Localization.LocalizationManager.Instance.GetString("GenericButtonOkId"), EPopupQueue.Low);

        PlayRealAPIManager.Instance.OnUnlinkSteamSuccess -= OnUnlinkSteamSuccess;
        PlayRealAPIManager.Instance.OnUnlinkSteamError -= OnUnlinkSteamError;
    }


    void OnDisable()
    {
        if (PlayRealAPIManager.Instance != null)
        {
            // This removes the handler that OnEnable added.
            PlayRealAPIManager.Instance.OnAccountDetailsCallback -= RefreshAccountDetails;
        }
    }
}

/// <summary>
/// This class carries data only and has no behaviour. Both fields are public and are set from the
/// constructor.
/// </summary>
public class AccountCreationData
{
    public string email;
    public bool spam;

    public AccountCreationData(string email, bool spam)
    {
        this.email = email;
        this.spam = spam;
    }
}
