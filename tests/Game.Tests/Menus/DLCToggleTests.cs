/*
 * Drives the main menu's expansion toggles with pointer clicks and checks what each click leaves
 * behind: the Toggle and DLCToggle state, the saved preferences, the lock and checkmark images and
 * the popup that opens. A locked expansion is unlocked inside a test in one of two ways: by a
 * purchase answered through BillingStandIn, or by an account created through PopupAnswers. The
 * last two tests carry the intersection choice into a started match and its results. Each test
 * works on a new menu built over the fixture's fresh run.
 */
using Common;
using Logic;
using UnityEngine;
using MainMenu;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    public class DLCToggleTests : MenuFixture
    {
        /// <summary>
        /// Sends a click to the Toggle rather than setting isOn, so the Toggle's own click handling
        /// runs and fires onValueChanged, which BuildToggle wired to DLCToggle.OnToggle; the Toggle
        /// is returned so its isOn can be checked.
        /// </summary>
        private static Toggle Press(DLCToggle dlc)
        {
            Toggle toggle = dlc.GetComponent<Toggle>();
            toggle.OnPointerClick(new PointerEventData());
            return toggle;
        }

        [Fact]
        public void ALockedPaidExpansionStaysOffAndOffersThePurchaseUntilItIsBoughtThenSavesItsChoice()
        {
            MainMenuController menu = BuildMainMenu();
            DLCToggle crossroads = Get<DLCToggle>(menu, "m_crossroadsToggle");

            // First press on a locked paid expansion: the toggle must stay off, nothing is saved,
            // and the description popup offers the purchase with only its first button shown.
            Toggle toggle = Press(crossroads);

            Assert.False(toggle.isOn);
            Assert.False(crossroads.IsEnabled());
            Assert.False(UserPreferences.GetCrossroadsEnabled());
            Assert.True(Get<Image>(crossroads, "locked").enabled);
            Assert.Equal(nameof(EPopup.DLCDescription), CurrentPopup.name);
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("CrossroadsActivateTitleId"), PopupTitle);
            Assert.False(PopupButton(1).gameObject.activeSelf);

            // Button 0 with no paid answer queued leaves the expansion locked and closes the
            // popup.
            Click(PopupButton(0));
            Assert.False(UserPreferences.GetCrossroadsUnlocked());
            Assert.Null(CurrentPopup);

            Press(crossroads);
            // The paid answer is queued before the purchase button is clicked, so the purchase
            // that click starts succeeds and removes the lock image.
            BillingStandIn.AnswerNextPurchasePaid("onirim_iap_1_crossroads");
            Click(PopupButton(0));
            Assert.True(UserPreferences.GetCrossroadsUnlocked());
            Assert.False(Get<Image>(crossroads, "locked").enabled);

            // Once owned, a press turns the expansion on and saves it with no popup; the next
            // press turns it off and saves that too.
            Press(crossroads);
            Assert.True(crossroads.IsEnabled());
            Assert.True(Get<Image>(crossroads, "checkmark").enabled);
            Assert.True(UserPreferences.GetCrossroadsEnabled());
            Assert.Null(CurrentPopup);

            Press(crossroads);
            Assert.False(crossroads.IsEnabled());
            Assert.False(UserPreferences.GetCrossroadsEnabled());
        }

        [Fact]
        public void LockedGlyphsAskForTheSignInWhichUnlocksThemForTheToggle()
        {
            MainMenuController menu = BuildMainMenu();
            DLCToggle glyphs = Get<DLCToggle>(menu, "m_glyphsToggle");

            // Glyphs are unlocked by signing in rather than buying: button 0 of its popup leads to
            // the account form, which PopupAnswers fills.
            Toggle toggle = Press(glyphs);
            Assert.False(toggle.isOn);
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("GlyphsActivateTitleId"), PopupTitle);

            Click(PopupButton(0));
            PopupAnswers.CreateAccount("walker@example.com", "walker", "secret");

            Assert.True(PlayRealAPIManager.Instance.Authenticated);
            Assert.True(UserPreferences.GetGlyphsUnlocked());
            Assert.False(Get<Image>(glyphs, "locked").enabled);
            Press(glyphs);
            Assert.True(glyphs.IsEnabled());
            Assert.True(UserPreferences.GetGlyphsEnabled());
        }

        [Fact]
        public void TheIntersectionSwitchOfTheExpansionsInfoTurnsOnlyOnceCrossroadsIsOwnedAndItsChoiceGoesToTheNextGame()
        {
            MainMenuController menu = BuildMainMenu();
            menu.OnDLCInfoClicked();
            // The switch sits under the popup's Crossroads child; the path is built from the
            // controller's own name constant.
            Toggle intersection = CurrentPopup.Find("Crossroads/" + PopupsController.INTERSECTION_TOGGLE_NAME).GetComponent<Toggle>();

            intersection.OnPointerClick(new PointerEventData());

            // Before Crossroads is owned the click is refused and no choice is saved.
            Assert.False(intersection.isOn);
            Assert.False(UserPreferences.GetCrossroadsIntersection());
            Click(PopupButton(0));

            // Crossroads is bought directly through InAppPurchaseManager with an empty callback,
            // not through the toggle's popup.
            BillingStandIn.AnswerNextPurchasePaid("onirim_iap_1_crossroads");
            InAppPurchaseManager.Instance.BuyProductID("onirim_iap_1_crossroads", () => { });
            menu.OnDLCInfoClicked();
            // The popup is opened again and the switch looked up again, because the first popup
            // was closed by button 0.
            intersection = CurrentPopup.Find("Crossroads/" + PopupsController.INTERSECTION_TOGGLE_NAME).GetComponent<Toggle>();
            intersection.OnPointerClick(new PointerEventData());
            Click(PopupButton(0));

            Assert.True(UserPreferences.GetCrossroadsIntersection());
            UserPreferences.SetTutorialPlayedOrSkipped(true);
            // Crossroads itself is also turned on before New Game; with both set, the started
            // game's settings must mark it as an intersection game.
            Press(Get<DLCToggle>(menu, "m_crossroadsToggle"));
            menu.OnNewGameClicked();
            Assert.True(GameSettings.Instance.IsIntersectionGame);
        }

        [Fact]
        public void IntersectionLeftOnWithCrossroadsOffGivesAPlainMatchWhoseWinIsNoIntersectionWin()
        {
            MainMenuController menu = BuildMainMenu();
            // The intersection choice is saved while Crossroads was never unlocked or turned on.
            UserPreferences.SetCrossroadsIntersection(true);
            UserPreferences.SetTutorialPlayedOrSkipped(true);
            Frames(1.2f);

            menu.OnNewGameClicked();
            Frames(1.2f);
            // The state is read before EndGame, so the assertions look at the match that was just
            // played.
            GameState state = GameManager.Instance.GameState;
            GameManager.Instance.EndGame(true);

            Assert.False(state.IsCrossroadsGame || state.IsIntersectionGame);
            // Both analytics events of the match must report no intersection. Of the two
            // achievement keys, each built as Achievement + type + Unlocked with 0 as default,
            // only the plain win is set.
            Assert.Equal(false, LastEvent("match_start")["intersection"]);
            Assert.Equal(false, LastEvent("match_stop")["intersection"]);
            Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + AchievementType.WinGame + "Unlocked", 0));
            Assert.Equal(0, PlayerPrefs.GetInt("Achievement" + AchievementType.WinIntersection + "Unlocked", 0));
        }
    }
}
