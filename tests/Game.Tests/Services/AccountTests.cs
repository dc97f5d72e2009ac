/*
 * Tests the player account against Server through the services fixture. It covers sign-in and
 * sign-out with their callbacks, stored tokens and analytics event, and a session resumed or
 * dropped on a new run. It also covers the account panel that shows the details, requests a
 * password reset and unlinks Steam.
 */
using Common;
using PlayRealServer;
using RentaBex.Common.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Services
{
    public class AccountTests : ServicesFixture
    {
        [Fact]
        public void SigningInAndOutRaisesTheCallbacksAndKeepsTheSession()
        {
            int signIns = 0, signOuts = 0;
            ApiResponseUser details = null;
            Account.OnAuthenticatedCallback += () => signIns++;
            Account.OnDeauthenticatedCallback += () => signOuts++;
            Account.OnAccountDetailsCallback += user => details = user;
            // Sets the login method that the login event is expected to report as "LEADERBOARD".
            AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.LEADERBOARD;

            SignIn();

            Assert.True(Account.Authenticated);
            Assert.Equal(1, signIns);
            Assert.Equal(Account.User.login_name, details.login_name);
            // The user id is stored in the preferences in its string form.
            Assert.Equal(Account.User.user_id.ToString(), UserPreferences.GetUserID());
            Assert.NotEqual(string.Empty, UserPreferences.GetRefreshToken());
            Assert.Equal("LEADERBOARD", LastEvent("login")["method"]);
            // SignIn creates a new account, so the event is expected to mark account_created.
            Assert.Equal(true, LastEvent("login")["account_created"]);

            Account.Logout();

            Assert.False(Account.Authenticated);
            Assert.Null(Account.User);
            Assert.Equal(1, signOuts);
            Assert.Equal(string.Empty, UserPreferences.GetRefreshToken());
        }

        [Fact]
        public void TheSessionResumesOnTheNextRun()
        {
            SignIn();
            long userId = Account.User.user_id;
            // Resetting the player loop and starting the services again acts as a new run, while
            // PlayerPrefs and the server keep the stored refresh token and the account.
            PlayerLoop.Reset();

            StartServices();

            Assert.True(Account.Authenticated);
            Assert.Equal(userId, Account.User.user_id);
        }

        [Fact]
        public void ASessionTheServerRefusesIsForgotten()
        {
            SignIn();
            PlayerLoop.Reset();
            // With the server wiped, the stored session is refused, and the test expects the
            // refresh token to be cleared.
            Server.Reset();

            StartServices();

            Assert.False(Account.Authenticated);
            Assert.Equal(string.Empty, UserPreferences.GetRefreshToken());
        }

        [Fact]
        public void TheAccountPanelShowsTheDetailsResetsThePasswordAndUnlinksSteam()
        {
            SignIn();
            // Links a Steam id through the server directly, so the unlink below has a link to
            // remove.
            CallServer("PATCH", "/users/me", "{\"steam_id\":\"76561190000000001\"}");
            Text login, email;
            AccountManagementController controller = NewAccountPanel(out login, out email);
            int unlinked = 0;
            Account.OnUnlinkSteamSuccess += () => unlinked++;

            controller.gameObject.SetActive(true);
            // The login label is expected as soon as the panel is enabled, but the email only
            // after frames bring back the server's answer.
            Assert.Equal(Account.User.login_name + " #" + Account.User.user_id, login.text);
            Frames();
            Assert.Equal("walker@example.com", email.text);

            controller.OnResetPasswordClicked();
            controller.OnUnlinkSteamClicked();
            Frames();

            Assert.Equal(new[] { "walker@example.com" }, Server.PasswordResetMails);
            Assert.Equal(1, unlinked);
        }

        [Fact]
        public void UnlinkingWithoutALinkedSteamAccountReportsTheServersError()
        {
            SignIn();
            Text login, email;
            AccountManagementController controller = NewAccountPanel(out login, out email);
            controller.gameObject.SetActive(true);
            string unlinkError = null;
            Account.OnUnlinkSteamError += error => unlinkError = error;

            controller.OnUnlinkSteamClicked();
            Frames();

            // The error text passed to OnUnlinkSteamError is expected to be the server's message.
            Assert.Equal("No Steam account is linked to this account.", unlinkError);
        }

        /// <summary>
        /// The account panel with the references its scene gives it, still inactive.
        /// </summary>
        private static AccountManagementController NewAccountPanel(out Text login, out Text email)
        {
            GameObject panel = new GameObject("AccountManagement");
            // The panel is inactive before the controller is added, so its Awake and OnEnable wait
            // until the test activates it, after the private fields below are set by reflection.
            panel.SetActive(false);
            AccountManagementController controller = panel.AddComponent<AccountManagementController>();
            login = new GameObject("Login").AddComponent<Text>();
            email = new GameObject("Email").AddComponent<Text>();
            SetSerializedField(controller, "m_accountManagementPanel", panel.transform);
            SetSerializedField(controller, "m_loginLabel", login);
            SetSerializedField(controller, "m_emailLabel", email);
            SetSerializedField(controller, "m_steamLabel", new GameObject("Steam").AddComponent<Text>());
            SetSerializedField(controller, "m_unlinkSteamButton", new GameObject("Unlink"));
            return controller;
        }
    }
}
