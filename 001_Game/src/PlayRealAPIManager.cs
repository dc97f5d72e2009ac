using System;
using System.Collections.Generic;
using Common;
using Localization;
using PlayRealAPI;
using RentaBex.Common.Plugin.Domain;
using UnityEngine;

/// <summary>
/// The player's account on the publisher's server: sign-in with the account of this device, the
/// session kept in UserPreferences between runs, the account details, and the scores and game
/// data sent for the signed-in player.
/// </summary>
public class PlayRealAPIManager : MonoBehaviour
{
    public static PlayRealAPIManager Instance;

    public event Action OnAuthenticatedCallback;
    public event Action OnDeauthenticatedCallback;
    public event Action<ApiResponseUser> OnAccountDetailsCallback;
    public event Action OnUnlinkSteamSuccess;
    public event Action<string> OnUnlinkSteamError;

    public bool Authenticated { get; private set; }
    public ApiResponseUser User { get; private set; }
    public AuthenticationTokens AuthenticationTokens { get; private set; }
    public API API { get; private set; }

    private bool m_isSigningIn;

    private void Awake()
    {
        Instance = this;
        API = new API();
    }

    /// <summary>
    /// Resumes the session kept from an earlier run, if there is one; a session the server
    /// refuses is forgotten.
    /// </summary>
    public void Init()
    {
        string refreshToken = UserPreferences.GetRefreshToken();
        if (Authenticated || m_isSigningIn || string.IsNullOrEmpty(refreshToken))
            return;

        m_isSigningIn = true;
        API.RefreshSession(long.Parse(UserPreferences.GetUserID()), refreshToken, SignedIn, (string error) =>
        {
            m_isSigningIn = false;
            Debug.LogWarning("Couldn't resume the session: " + error);
            UserPreferences.SetRefreshToken(string.Empty);
            UserPreferences.SetUserID(string.Empty);
        });
    }

    /// <summary>
    /// Signs in with the account of this device, which the server creates on the first sign-in.
    /// </summary>
    public void Login()
    {
        if (Authenticated || m_isSigningIn)
            return;

        m_isSigningIn = true;
        API.SignInWithDevice(UserPreferences.GetDeviceId(), (AuthenticationTokens tokens, ApiResponseUser user, bool created) =>
        {
            AmplitudeOnirim.SendLogin(created);
            SignedIn(tokens, user);
            ShowPopup("LoginSuccessTitleId", "LoginSuccessMessageId");
        }, (string error) =>
        {
            m_isSigningIn = false;
            ShowPopup("LoginErrorTitleId", "LoginErrorMessageId", error);
        });
    }

    /// <summary>
    /// Forgets the session at once; the server is told to revoke its tokens.
    /// </summary>
    public void Logout()
    {
        if (!Authenticated)
            return;

        API.Logout(AuthenticationTokens);
        Authenticated = false;
        User = null;
        AuthenticationTokens = null;
        UserPreferences.SetRefreshToken(string.Empty);
        UserPreferences.SetUserID(string.Empty);
        OnDeauthenticatedCallback.SafeInvoke();
    }

    public void ResetPassword()
    {
        API.ResetPassword(AuthenticationTokens.access_token,
            () => ShowPopup("ResetPasswordTitleId", "ResetPasswordMessageId"),
            (string error) => ShowPopup("ResetPasswordErrorTitleId", "ResetPasswordErrorMessageId", error));
    }

    public void GetAccountDetails()
    {
        API.GetUser(AuthenticationTokens.access_token, (ApiResponseUser user) =>
        {
            User = user;
            OnAccountDetailsCallback.SafeInvoke(user);
        }, (string error) => Debug.LogError("Couldn't get the account details: " + error));
    }

    public void UnlinkSteamAccount()
    {
        API.UnlinkSteamAccount(AuthenticationTokens.access_token,
            () => OnUnlinkSteamSuccess.SafeInvoke(),
            (string error) => OnUnlinkSteamError.SafeInvoke(error));
    }

    /// <summary>
    /// A weekly score counts for the week's board, any other for the all-time board; once the
    /// all-time one is taken, the best score counts as published. Signed out, nothing is sent and
    /// OfflineSyncManager publishes on the next sign-in.
    /// </summary>
    public void PublishScore(string leaderboardId, int score, string context, bool weekly)
    {
        if (!Authenticated)
            return;

        API.PublishScore(AuthenticationTokens.access_token, leaderboardId, score, context, weekly, () =>
        {
            if (!weekly)
                UserStatistics.SetBestScorePublished(true);
        });
    }

    /// <summary>
    /// Adds the wins not yet published; once taken, they are no longer pending.
    /// </summary>
    public void IncrementScore(string leaderboardId, int total, int weekly)
    {
        if (!Authenticated)
            return;

        API.IncrementScore(AuthenticationTokens.access_token, leaderboardId, total, weekly, () =>
        {
            UserStatistics.SetWinsToPublish(UserStatistics.GetWinsToPublish() - total);
            UserStatistics.SetWeeklyWinsToPublish(UserStatistics.GetWeeklyWinsToPublish() - weekly);
        });
    }

    public void APIGetGameData(Action<OnlineSaveData> callback)
    {
        API.GetGameData(AuthenticationTokens.access_token, callback);
    }

    public void APISetGameData(List<KeyValuePair<string, string>> data)
    {
        API.SetGameData(AuthenticationTokens.access_token, data);
    }

    /// <summary>
    /// The account details come with the sign-in, so they are raised right after it.
    /// </summary>
    private void SignedIn(AuthenticationTokens tokens, ApiResponseUser user)
    {
        m_isSigningIn = false;
        Authenticated = true;
        AuthenticationTokens = tokens;
        User = user;
        UserPreferences.SetRefreshToken(tokens.refresh_token);
        UserPreferences.SetUserID(user.user_id.ToString());
        OnAuthenticatedCallback.SafeInvoke();
        OnAccountDetailsCallback.SafeInvoke(user);
    }

    private void ShowPopup(string titleId, string messageId, params object[] messageArgs)
    {
        if (PopupsController.Instance != null)
        {
            LocalizationManager strings = LocalizationManager.Instance;
            PopupsController.Instance.ShowMultipleChoicePopup(strings.GetString(titleId), string.Format(strings.GetString(messageId), messageArgs), strings.GetString("GenericButtonOkId"), EPopupQueue.Low);
        }
    }
}
