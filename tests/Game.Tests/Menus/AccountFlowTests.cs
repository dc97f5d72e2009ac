/*
 * Runs the main menu's account popups from end to end against the test server. The tests cover
 * creating an account, signing back in by email with a password-reset mail, and the error popup
 * shown for each bad entry before the same step is asked again. PopupAnswers presses a popup
 * button by index and can first type text into its fields. Results are checked on the account
 * manager singleton, user preferences, the logged login event and the server's own user record.
 */
using System.Text.Json.Nodes;
using Common;
using MainMenu;
using PlayRealServer;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    public class AccountFlowTests : MenuFixture
    {
        /// <summary>
        /// Looks up a localized string by id, so the assertions follow the loaded language table.
        /// </summary>
        private static string Strings(string id)
        {
            return Localization.LocalizationManager.Instance.GetString(id);
        }

        private static PlayRealAPIManager Account
        {
            get { return PlayRealAPIManager.Instance; }
        }

        [Fact]
        public void ANewPlayerCreatesAnAccountFromTheMainMenusLoginAndIsSignedInWithGlyphsUnlocked()
        {
            MainMenuController menu = BuildMainMenu();

            menu.OnLoginClicked();
            // A player who is not signed in gets the welcome popup, with its message variant that
            // does not mention glyphs.
            Assert.Equal(nameof(EPopup.AccountWelcomePopup), CurrentPopup.name);
            Assert.Equal(Strings("AccountWelcomeMessageNoGlyphId"), PopupAnswers.Message);
            // The first button leads to account creation.
            PopupAnswers.Answer(0);
            Assert.Equal(nameof(EPopup.CreateAccountPopup), CurrentPopup.name);
            // Ticks the newsletter box; the server record is checked for it further down.
            CurrentPopup.Find(PopupsController.NEWSLETTER_TOGGLE_NAME).GetComponent<Toggle>().OnPointerClick(new PointerEventData());
            PopupAnswers.Answer(0, "walker@example.com");
            Assert.Equal(nameof(EPopup.AccountLoginAndPass), CurrentPopup.name);
            // The second input field, INPUT_NAME + 1, holds the password. It stays masked until
            // the show-password toggle is clicked.
            InputField password = CurrentPopup.Find(PopupsController.INPUT_NAME + 1).GetComponent<InputField>();
            Assert.Equal(InputField.ContentType.Password, password.contentType);
            CurrentPopup.Find(PopupsController.SHOW_PASSWORD_TOGGLE_NAME).GetComponent<Toggle>().OnPointerClick(new PointerEventData());
            Assert.Equal(InputField.ContentType.Standard, password.contentType);
            // Login name and password complete the creation, which also signs the player in.
            PopupAnswers.Answer(0, "walker", "secret");

            Assert.True(Account.Authenticated);
            Assert.Equal("walker", Account.User.login_name);
            Assert.Equal("walker@example.com", Account.User.email);
            Assert.True(UserPreferences.GetGlyphsUnlocked());
            // Creating the account unlocks glyphs, so the lock image on the menu's glyph toggle is
            // turned off.
            Assert.False(Get<Image>(Get<DLCToggle>(menu, "m_glyphsToggle"), "locked").enabled);
            // The login event records that an account was created and that login started from the
            // main menu icon.
            Assert.Equal(true, LastEvent("login")["account_created"]);
            Assert.Equal("MAIN_MENU_LOGIN_ICON", LastEvent("login")["method"]);
            // The server's user record, fetched with the new access token, has the newsletter set.
            Assert.True((bool)JsonNode.Parse(Server.Send(new Request("GET", "/users/me", Account.AuthenticationTokens.access_token)).Body)["newsletter"]);
            // The glyphs-unlocked popup comes first; closing it shows the account-created popup.
            Assert.Equal(Strings("GlyphsUnlockedTitleId"), PopupTitle);
            Click(PopupButton(0));
            Assert.Equal(Strings("AccountCreatedTitleId"), PopupTitle);
        }

        [Fact]
        public void AfterALogoutThePlayerSignsInAgainByEmailWithThePasswordAndCanHaveItMailed()
        {
            MainMenuController menu = BuildMainMenu();
            menu.OnLoginClicked();
            // CreateAccount runs the whole creation flow in one call.
            PopupAnswers.CreateAccount("walker@example.com", "walker", "secret");
            long userId = Account.User.user_id;
            // Closes the glyphs-unlocked and account-created popups before logging out.
            Click(PopupButton(0));
            Click(PopupButton(0));
            Account.Logout();

            // With an account already used on this device, login now asks for the email at once
            // instead of showing the welcome popup.
            menu.OnLoginClicked();
            Assert.Equal(nameof(EPopup.InputFieldPopup), CurrentPopup.name);
            PopupAnswers.Answer(0, "walker@example.com");
            Assert.Equal(nameof(EPopup.PasswordInputFieldPopup), CurrentPopup.name);
            // The third button on the password popup asks for a reset mail. The server logs one
            // mail to the entered address.
            PopupAnswers.Answer(2);
            Assert.Equal(new[] { "walker@example.com" }, Server.PasswordResetMails);
            Assert.Equal(Strings("ResetPasswordTitleId"), PopupTitle);
            PopupAnswers.Answer(0);
            // Closes the reset notice, then signs in with the password.
            PopupAnswers.Answer(0, "secret");

            Assert.True(Account.Authenticated);
            // The same user id shows this signs in to the existing account rather than creating a
            // new one.
            Assert.Equal(userId, Account.User.user_id);
            Assert.Equal(false, LastEvent("login")["account_created"]);
            Assert.Equal(Strings("LoginSuccessTitleId"), PopupTitle);
        }

        [Fact]
        public void EachMistakeShowsItsPopupThenTheStepIsAskedAgain()
        {
            // The account is created on the server directly, so the sign-in steps below have a
            // user to find.
            Server.Send(new Request("POST", "/users", null, "{\"email\":\"walker@example.com\",\"login_name\":\"walker\",\"password\":\"secret\"}"));
            Account.Login();
            // The second button leads to signing in rather than creating an account.
            PopupAnswers.Answer(1);

            // A login that is only a space counts as empty.
            PopupAnswers.Answer(0, " ");
            Assert.Equal(Strings("LoginEmptyTitleId"), PopupTitle);
            PopupAnswers.Answer(0);
            PopupAnswers.Answer(0, "nobody");
            Assert.Equal(Strings("AccountNotFoundMessageId"), PopupAnswers.Message);
            PopupAnswers.Answer(0);
            PopupAnswers.Answer(0, "walker");
            PopupAnswers.Answer(0, "wrong");
            // The server's wrong-password text is formatted into the localized error message.
            Assert.Equal(string.Format(Strings("LoginErrorMessageId"), "Wrong password."), PopupAnswers.Message);
            PopupAnswers.Answer(0);
            // After the error, the password is asked again. The second button there closes the
            // flow, leaving no popup open.
            Assert.Equal(nameof(EPopup.PasswordInputFieldPopup), CurrentPopup.name);
            PopupAnswers.Answer(1);
            Assert.Null(CurrentPopup);

            Account.Login();
            // Starts again, this time through account creation.
            PopupAnswers.Answer(0);
            PopupAnswers.Answer(0, "not-an-email");
            Assert.Equal(Strings("CreateAccountWrongEmailMessageId"), PopupAnswers.Message);
            PopupAnswers.Answer(0);
            PopupAnswers.Answer(0, "other@example.com");
            // An empty login name with a password is rejected as empty.
            PopupAnswers.Answer(0, "", "pw");
            Assert.Equal(Strings("LoginEmptyTitleId"), PopupTitle);
            PopupAnswers.Answer(0);
            // A login name with an empty password is rejected as a wrong password.
            PopupAnswers.Answer(0, "newbie", "");
            Assert.Equal(Strings("CreateAccountWrongPasswordMessageId"), PopupAnswers.Message);
            PopupAnswers.Answer(0);
            // "Walker" clashes with the existing "walker", so the server refuses the name as
            // taken.
            PopupAnswers.Answer(0, "Walker", "pw");
            Assert.Equal(string.Format(Strings("AccountNotCreatedMessageId"), "This login name is already taken."), PopupAnswers.Message);
            PopupAnswers.Answer(0);

            // The flow ends back on the create-account popup, still signed out.
            Assert.Equal(nameof(EPopup.CreateAccountPopup), CurrentPopup.name);
            Assert.False(Account.Authenticated);
        }
    }
}
