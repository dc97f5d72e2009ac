using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common;
using Localization;
using PlayRealAPI;
using RentaBex.Common.Plugin.Domain;
using ScreenTracking;
using UnityEngine;

/// <summary>
/// The player's account on the publisher's server: signing in or creating an account through the
/// account popups, the session kept in UserPreferences between runs, the account details, and the
/// scores and game data sent for the signed-in player.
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
    /// Asks for the account: the first sign-in on this device starts at the welcome popup, where
    /// the player creates an account or signs in with one; later ones ask for the login at once.
    /// A mistake shows its popup, then the step is asked again; Cancel ends the sign-in.
    /// </summary>
    public void Login()
    {
        if (Authenticated || m_isSigningIn || PopupsController.Instance == null)
            return;

        m_isSigningIn = true;
        if (!UserPreferences.GetFirstLogin())
        {
            AskLogin();
            return;
        }
        // Closing the welcome popup from outside takes its third choice, which has no button.
        ShowForm(EPopup.AccountWelcomePopup, "AccountWelcomeTitleId", UserPreferences.GetGlyphsUnlocked() ? "AccountWelcomeMessageId" : "AccountWelcomeMessageNoGlyphId",
            new string[0], new[] { "AccountWelcomeCreateButtonId", "AccountWelcomeLoginButtonId" }, 2,
            (fields, newsletter) => AskEmail(), (fields, newsletter) => AskLogin(), (fields, newsletter) => m_isSigningIn = false);
    }

    private void AskLogin()
    {
        ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_login, EScreenName.not_applicable, EScreenName.not_applicable);
        ShowForm(EPopup.InputFieldPopup, "LoginOrEmailTitleId", "LoginOrEmailMessageId", new[] { "LoginOrEmailPlaceholderId" },
            new[] { "GenericButtonOkId", "GenericButtonCancelId", "LoginOrEmailCreateButtonId" }, 1,
            (fields, newsletter) => FindAccount(fields[0].Trim()), (fields, newsletter) => m_isSigningIn = false, (fields, newsletter) => AskEmail());
    }

    private void FindAccount(string login)
    {
        if (login.Length == 0)
        {
            ShowPopup("LoginEmptyTitleId", "LoginEmptyMessageId", AskLogin);
            return;
        }
        API.FindAccount(login, AskPassword,
            () => ShowPopup("AccountNotFoundTitleId", "AccountNotFoundMessageId", AskLogin),
            (string error) => ShowPopup("APIErrorTitleId", "APIErrorMessageId", AskLogin, error));
    }

    private void AskPassword(string loginName)
    {
        ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_enter_password, EScreenName.not_applicable, EScreenName.not_applicable);
        ShowForm(EPopup.PasswordInputFieldPopup, "AccountFoundTitleId", "AccountFoundMessageId", new[] { "AccountFoundPlaceholderId" },
            new[] { "GenericButtonOkId", "GenericButtonCancelId", "AccountFoundResetPasswordId" }, 1,
            (fields, newsletter) => API.SignIn(loginName, fields[0], (AuthenticationTokens tokens, ApiResponseUser user) => LoggedIn(tokens, user, false),
                (string error) => ShowPopup("LoginErrorTitleId", "LoginErrorMessageId", () => AskPassword(loginName), error)),
            (fields, newsletter) => m_isSigningIn = false,
            (fields, newsletter) => API.ResetPassword(loginName,
                () => ShowPopup("ResetPasswordTitleId", "ResetPasswordMessageId", () => AskPassword(loginName)),
                (string error) => ShowPopup("ResetPasswordErrorTitleId", "ResetPasswordErrorMessageId", () => AskPassword(loginName), error)));
    }

    private void AskEmail()
    {
        ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_create, EScreenName.not_applicable, EScreenName.not_applicable);
        ShowForm(EPopup.CreateAccountPopup, "CreateAccountTitleId", "CreateAccountEmailId", new[] { "CreateAccountEmailPlaceholderId" },
            new[] { "GenericButtonOkId", "GenericButtonCancelId" }, 1,
            (fields, newsletter) =>
            {
                string email = fields[0].Trim();
                if (Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                    AskLoginAndPassword(email, newsletter);
                else
                    ShowPopup("CreateAccountWrongEmailTitleId", "CreateAccountWrongEmailMessageId", AskEmail);
            },
            (fields, newsletter) => m_isSigningIn = false);
    }

    private void AskLoginAndPassword(string email, bool newsletter)
    {
        ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_choose_login, EScreenName.not_applicable, EScreenName.not_applicable);
        Action askAgain = () => AskLoginAndPassword(email, newsletter);
        ShowForm(EPopup.AccountLoginAndPass, "CreateAccountLoginTitleId", "CreateAccountLoginMessageId", new[] { "CreateAccountLoginPlaceholderId", "CreateAccountPassPlaceholderId" },
            new[] { "GenericButtonOkId", "GenericButtonCancelId" }, 1,
            (fields, ignored) =>
            {
                string loginName = fields[0].Trim();
                if (loginName.Length == 0)
                    ShowPopup("LoginEmptyTitleId", "LoginEmptyMessageId", askAgain);
                else if (fields[1].Length == 0)
                    ShowPopup("CreateAccountWrongPasswordTitleId", "CreateAccountWrongPasswordMessageId", askAgain);
                else
                    // A refused account may have a taken email, so the creation starts again.
                    API.CreateAccount(email, newsletter, loginName, fields[1], (AuthenticationTokens tokens, ApiResponseUser user) => LoggedIn(tokens, user, true),
                        (string error) => ShowPopup("AccountNotCreatedTitleId", "AccountNotCreatedMessageId", AskEmail, error));
            },
            (fields, ignored) => m_isSigningIn = false);
    }

    private void LoggedIn(AuthenticationTokens tokens, ApiResponseUser user, bool created)
    {
        AmplitudeOnirim.SendLogin(created);
        UserPreferences.SetFirstLogin(false);
        SignedIn(tokens, user);
        if (created)
        {
            ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_created_confirmation, EScreenName.not_applicable, EScreenName.not_applicable);
            ShowPopup("AccountCreatedTitleId", "AccountCreatedMessageId", null);
        }
        else
        {
            ShowPopup("LoginSuccessTitleId", "LoginSuccessMessageId", null);
        }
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
        API.ResetPassword(User.login_name,
            () => ShowPopup("ResetPasswordTitleId", "ResetPasswordMessageId", null),
            (string error) => ShowPopup("ResetPasswordErrorTitleId", "ResetPasswordErrorMessageId", null, error));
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

    /// <summary>
    /// A notice with an OK button, which runs onOk (may be null).
    /// </summary>
    private void ShowPopup(string titleId, string messageId, Action onOk, params object[] messageArgs)
    {
        if (PopupsController.Instance != null)
        {
            LocalizationManager strings = LocalizationManager.Instance;
            PopupsController.Instance.ShowMultipleChoicePopup(strings.GetString(titleId), string.Format(strings.GetString(messageId), messageArgs), strings.GetString("GenericButtonOkId"), EPopupQueue.Low, onOk);
        }
    }

    /// <summary>
    /// One step of the account flow: its popup, with the strings of these ids.
    /// </summary>
    private void ShowForm(EPopup popup, string titleId, string messageId, string[] placeholderIds, string[] buttonIds, int cancelIndex, params Action<List<string>, bool>[] callbacks)
    {
        LocalizationManager strings = LocalizationManager.Instance;
        PopupsController.Instance.ShowInputPopup(popup, strings.GetString(titleId), strings.GetString(messageId),
            new List<string>(placeholderIds).ConvertAll(strings.GetString), new List<string>(buttonIds).ConvertAll(strings.GetString),
            EPopupQueue.Low, new List<Action<List<string>, bool>>(callbacks), cancelIndex);
    }
}
