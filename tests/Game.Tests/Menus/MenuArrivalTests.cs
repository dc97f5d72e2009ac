/*
 * Checks what the main menu does as the player reaches it: the first launch through the loading
 * screen, the Play screen's button swap, the credits' version text, the more-games badge, the rate
 * and expansion prompts after a match, and the cross-promotion interstitial. A return after a
 * match is simulated in four steps: count the game in UserStatistics, raise the Global
 * just-completed flags, reload the MainMenu scene and build a new menu, so every arrival runs the
 * menu's start-up again. Prompts are answered through popup buttons and PopupAnswers, and several
 * tests add games by calling UserStatistics.UpdateStatistics directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using MainMenu;
using ResourceManagement;
using RentaBex.CrossPromo.Plugin.UI;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    /// <summary>
    /// The main menu from the loading screen on: what it offers when the player arrives at it (the
    /// more-games badge, the incentive prompts, the cross-promotion interstitial), its Play screen
    /// and its credits.
    /// </summary>
    public class MenuArrivalTests : MenuFixture
    {
        /// <summary>
        /// Ends a match as GameManager.EndGame does, then goes back to the menu.
        /// </summary>
        private static MainMenuController ArriveAfterAMatch(bool won, CrossPromoView crossPromo = null)
        {
            // The game is counted before the flags are raised and the scene reloaded, so the menu
            // built next sees both the updated statistics and a session that just ended with the
            // given result.
            UserStatistics.UpdateStatistics(0, won);
            Global.GameSessionJustCompleted = true;
            Global.GameSessionJustWon = won;
            ReturnToMainMenu();
            return BuildMainMenu(crossPromo);
        }

        /// <summary>
        /// The loading screen of the MainMenu scene over the inactive menu: the black screen holds
        /// the three logos, the copyrights and the landscape and portrait logo containers.
        /// </summary>
        private static LoadingScreenController BuildLoadingScreen(MainMenuController menu)
        {
            Transform canvas = new GameObject("LoadingCanvas").transform;
            // The loading object starts inactive and is activated only once every field is set, so
            // its start-up finds them wired.
            GameObject loadingObject = Node(canvas, "LoadingScreen", false).gameObject;
            LoadingScreenController loading = loadingObject.AddComponent<LoadingScreenController>();
            loading.m_blackScreen = BlackScreen(canvas);
            foreach (string part in new[] { "Logo0", "Logo1", "Logo2", "Copyrights" })
            {
                Node(loading.m_blackScreen.transform, part).gameObject.AddComponent<CanvasRenderer>();
            }
            Node(loading.m_blackScreen.transform, "LandscapeLogos");
            Node(loading.m_blackScreen.transform, "PortraitLogos");
            loading.m_launchScreensParent = Node(canvas, "LaunchScreens");
            // This is the object the loading screen is expected to switch on once loading ends.
            loading.m_mainMenuController = menu.gameObject;
            loading.m_musicManager = Node(canvas, "MusicManager", false).gameObject;
            loading.m_clickBlockScreen = Node(canvas, "ClickBlocker").gameObject;
            loadingObject.SetActive(true);
            return loading;
        }

        [Fact]
        public void TheFirstStartShowsTheLogosWhileTheResourcesLoadThenOpensTheMenuAndLaterArrivalsOpenItAtOnce()
        {
            // A fresh run of the app: nothing is loaded yet.
            typeof(ResourcesManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Built inactive so that only the loading screen can turn the menu on.
            MainMenuController menu = BuildMainMenu(active: false);
            LoadingScreenController loading = BuildLoadingScreen(menu);
            Transform portraitLogos = loading.m_blackScreen.transform.Find("PortraitLogos");
            // Timeline checked below: at 0.5 s the logos are in the portrait container and loading
            // still runs; by 1.5 s the resources are loaded but the menu stays off behind the
            // click blocker; by 4 s the menu is on, the blocker off, music started and every logo
            // at alpha 0.
            Frames(0.5f);

            Assert.Equal(new[] { "Logo0", "Logo1", "Logo2" }, portraitLogos.Cast<Transform>().Select(logo => logo.name));
            Assert.False(ResourcesManager.Instance.hasDoneLoading);
            Frames(1f);
            Assert.True(ResourcesManager.Instance.hasDoneLoading);
            Assert.False(menu.gameObject.activeSelf);
            Assert.True(loading.m_clickBlockScreen.activeSelf);

            Frames(2.5f);

            Assert.True(menu.gameObject.activeSelf);
            Assert.False(loading.m_clickBlockScreen.activeSelf);
            Assert.True(loading.m_musicManager.activeSelf);
            Assert.True(Global.ApplicationHasLoaded);
            Assert.All(portraitLogos.GetComponentsInChildren<CanvasRenderer>(true), logo => Assert.Equal(0f, logo.GetAlpha()));

            // A later arrival keeps the already loaded ResourcesManager, so a single frame is
            // enough for the loading screen to open the menu.
            ReturnToMainMenu();
            menu = BuildMainMenu(active: false);
            loading = BuildLoadingScreen(menu);
            Frames(Host.FRAME);
            Assert.True(menu.gameObject.activeSelf);
            Assert.False(loading.m_clickBlockScreen.activeSelf);
        }

        /// <summary>
        /// A button of the menu in its group's slot, and the empty slot it moves to in the other group.
        /// </summary>
        private static Transform MenuButton(Transform from, Transform to, string name)
        {
            // The button sits under a slot inside its group, so button.parent.parent is the group
            // the assertions compare; an empty slot of the same name is made in the other group
            // for the button to move into.
            Transform button = Node(Node(from, name + "Slot"), name);
            button.gameObject.AddComponent<Image>();
            Node(button, "Label").gameObject.AddComponent<Text>();
            Node(to, name + "Slot");
            return button;
        }

        [Fact]
        public void PlaySwapsTheTitleButtonsForThePlayButtonsAndBackSwapsThemAgain()
        {
            MainMenuController menu = BuildMainMenu();
            Transform play = MenuButton(menu.m_mainMenuMiddleButtons, menu.m_mainMenuBottomButtons, "Play");
            Transform quit = MenuButton(menu.m_mainMenuMiddleQuitButtons, menu.m_mainMenuTopQuitButtons, "Quit");
            Transform newGame = MenuButton(menu.m_playMenuTopButtons, menu.m_playMenuMiddleButtons, "NewGame");
            Transform back = MenuButton(menu.m_playMenuTopBackButtons, menu.m_playMenuMiddleBackButtons, "Back");

            // Right after the click the incoming button is not yet a raycast target, so it cannot
            // be clicked mid-transition; two seconds later it is.
            menu.OnPlayClicked();
            Assert.False(newGame.GetComponent<Image>().raycastTarget);
            Frames(2f);

            // After the swap only the play groups' middle containers are active, every title group
            // is hidden, and the change is logged as main_menu_play.
            Assert.Equal(MainMenuController.MainMenuScreen.Play, MainMenuController.CurrentScreen);
            Assert.Equal("main_menu_play", LastEvent("screen_opened")["title"]);
            Assert.Same(menu.m_playMenuMiddleButtons, newGame.parent.parent);
            Assert.Same(menu.m_playMenuMiddleBackButtons, back.parent.parent);
            Assert.True(menu.m_playMenuMiddleButtons.gameObject.activeSelf && menu.m_playMenuMiddleBackButtons.gameObject.activeSelf);
            Assert.False(menu.m_mainMenuMiddleButtons.gameObject.activeSelf || menu.m_mainMenuBottomButtons.gameObject.activeSelf);
            Assert.False(menu.m_mainMenuMiddleQuitButtons.gameObject.activeSelf || menu.m_mainMenuTopQuitButtons.gameObject.activeSelf);
            Assert.True(newGame.GetComponent<Image>().raycastTarget);

            // Back reverses the move: Play and Quit return to the main menu's middle groups and
            // the play groups are hidden.
            menu.OnBackFromPlayClicked();
            Frames(2f);

            Assert.Equal(MainMenuController.MainMenuScreen.Title, MainMenuController.CurrentScreen);
            Assert.Same(menu.m_mainMenuMiddleButtons, play.parent.parent);
            Assert.Same(menu.m_mainMenuMiddleQuitButtons, quit.parent.parent);
            Assert.True(menu.m_mainMenuMiddleButtons.gameObject.activeSelf && menu.m_mainMenuMiddleQuitButtons.gameObject.activeSelf);
            Assert.False(menu.m_playMenuMiddleButtons.gameObject.activeSelf || menu.m_playMenuTopButtons.gameObject.activeSelf);
            Assert.True(play.GetComponent<Image>().raycastTarget);
        }

        [Fact]
        public void TheCreditsShowTheVersionOfTheApp()
        {
            MainMenuController menu = BuildMainMenu();
            Text version = Node(Node(menu.m_creditsPanel, "Window"), "VersionId").gameObject.AddComponent<Text>();
            // The text starts with the placeholder; one frame after OpenPanel it must read Version
            // followed by Application.version.
            version.text = "Version [version]";

            menu.m_uiPanelController.OpenPanel(menu.m_creditsPanel);
            Frames(Host.FRAME);

            Assert.Equal("Version " + Application.version, version.text);
        }

        [Fact]
        public void TheMoreGamesBadgeShowsThirtyDaysAfterTheLastVisitToTheCatalogue()
        {
            MainMenuController menu = BuildMainMenu();
            // The first arrival stores the current time as the last catalogue visit, so the badge
            // stays hidden.
            Assert.False(menu.m_moreGamesBadge.gameObject.activeSelf);
            Assert.True((DateTime.Now - Convert.ToDateTime(UserPreferences.GetMoreGamesTime())).TotalMinutes < 1);

            // Moving the visit back 31 days, past the thirty of the test's name, makes the next
            // arrival show the badge; visiting the catalogue hides it, and it stays hidden on the
            // arrival after.
            UserPreferences.SetMoreGamesTime(DateTime.Now.AddDays(-31).ToString());
            ReturnToMainMenu();
            menu = BuildMainMenu();
            Assert.True(menu.m_moreGamesBadge.gameObject.activeSelf);

            menu.OnMoreGamesClicked();
            Assert.False(menu.m_moreGamesBadge.gameObject.activeSelf);
            ReturnToMainMenu();
            Assert.False(BuildMainMenu().m_moreGamesBadge.gameObject.activeSelf);
        }

        [Fact]
        public void TheRatePromptFollowsAWinWhenItsCountdownEndsAndLaterPutsItOffByTheNextFibonacciNumber()
        {
            // Glyphs are marked unlocked beforehand; with them locked, the first completed game
            // offers the Glyphs sign-in, as the next test shows.
            UserPreferences.SetGlyphsUnlocked(true);
            List<string> log = new List<string>();
            // Unity's log is captured so the store address opened by the rate button can be found;
            // the handler is removed in finally so it does not outlive the test.
            Application.logMessageReceived += Log;
            string rateTitle = Localization.LocalizationManager.Instance.GetString("RatePopupTitleId");
            try
            {
                // Trace: the first win finds the countdown at 0 and shows the prompt; button 1
                // puts it off by the Fibonacci number 2, the next two games, a win then a loss,
                // bring the countdown back to 0 without a prompt, and the following win asks
                // again.
                ArriveAfterAMatch(true);
                Assert.Equal(rateTitle, PopupTitle);
                Assert.Equal(0, UserPreferences.GetGamesToNextRateApp());
                Click(PopupButton(1));
                Assert.Equal(2, UserPreferences.GetLastFibonacci());
                Assert.Equal(2, UserPreferences.GetGamesToNextRateApp());

                ArriveAfterAMatch(true);
                Assert.Null(CurrentPopup);
                ArriveAfterAMatch(false);
                Assert.Null(CurrentPopup);
                Assert.Equal(0, UserPreferences.GetGamesToNextRateApp());
                ArriveAfterAMatch(true);
                Assert.Equal(rateTitle, PopupTitle);

                // Button 0 rates the app, opens the store page and ends the rate prompt; a later
                // win may still show some other popup.
                Click(PopupButton(0));
                Assert.True(UserPreferences.GetRateAppRated());
                Assert.Contains(log, line => line.Contains("OpenURL(\"market://details?id="));
                ArriveAfterAMatch(true);
                Assert.True(CurrentPopup == null || PopupTitle != rateTitle);
            }
            finally
            {
                Application.logMessageReceived -= Log;
            }

            void Log(string condition, string stackTrace, LogType type)
            {
                log.Add(condition);
            }
        }

        [Fact]
        public void TheFirstCompletedGameOffersTheGlyphsSignInAndAWinFiveGamesLaterTheExpansionNotOwned()
        {
            // Rating is switched off so only the incentive prompts can appear.
            UserPreferences.SetRateAppDontAsk(true);
            ArriveAfterAMatch(false);
            // The first completed game, even a loss, offers the Glyphs sign-in; button 0 leads to
            // the account form.
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("FirstGameIncentiviseTitleId"), PopupTitle);

            Click(PopupButton(0));
            PopupAnswers.CreateAccount("walker@example.com", "walker", "secret");

            Assert.True(PlayRealAPIManager.Instance.Authenticated);
            Assert.True(UserPreferences.GetGlyphsUnlocked());
            // The glyphs' notice and the account's one.
            Click(PopupButton(0));
            Click(PopupButton(0));
            // With Glyphs now owned, the next arrival brings no offer.
            ArriveAfterAMatch(false);
            Assert.Null(CurrentPopup);

            // Game count: two arrivals, three direct updates and the winning arrival make six
            // games, the win coming five after the first. With Crossroads bought, the prompt
            // offers the expansion still not owned, and the Crossroads countdown reads 5
            // afterward.
            BillingStandIn.AnswerNextPurchasePaid("onirim_iap_1_crossroads");
            InAppPurchaseManager.Instance.BuyProductID("onirim_iap_1_crossroads", () => { });
            for (int i = 0; i < 3; i++)
            {
                UserStatistics.UpdateStatistics(0, false);
            }
            ArriveAfterAMatch(true);

            Assert.Equal(Localization.LocalizationManager.Instance.GetString("IncentiviseOniversePopupTitleId"), PopupTitle);
            Assert.Equal(5, UserStatistics.GetGamesLeftToCrossroadsIncentive());
            // Button 0 opens the description popup of that expansion.
            Click(PopupButton(0));
            Assert.Equal(nameof(EPopup.DLCDescription), CurrentPopup.name);
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("OniverseActivateTitleId"), PopupTitle);
        }

        [Fact]
        public void TheInterstitialListsThePublishedGamesEveryFourthGameOfAPlayerWhoPaidNothing()
        {
            // The catalogue is served at the products address the cross-promotion manager
            // requests.
            CrossPromoBackend.CrossPromoServer.Put(CROSS_PROMO_URL + "/products", CATALOGUE);
            // Three games are counted before the first arrival, which shows no interstitial.
            for (int i = 0; i < 3; i++)
            {
                UserStatistics.UpdateStatistics(0, false);
            }
            CrossPromoView view = BuildCrossPromo();
            BuildMainMenu(view);
            Assert.False(view.ui.InterstitialPopup.activeSelf);

            // A fourth game makes the next arrival show the interstitial, log it with origin
            // interstitial and fill one tile, Game One, from the two-entry catalogue; the
            // countdown then reads 4.
            UserStatistics.UpdateStatistics(0, false);
            ReturnToMainMenu();
            view = BuildCrossPromo();
            BuildMainMenu(view);

            Assert.True(view.ui.InterstitialPopup.activeSelf);
            Assert.Equal("interstitial", LastEvent("crosspromo_opened")["origin"]);
            TileContainer tile = Assert.Single(view.ui.InterstitialTiles.GetComponentsInChildren<TileContainer>());
            Assert.Equal("Game One", tile.amplitudeData.TargetName);
            Assert.Contains(CROSS_PROMO_URL + "/products", CrossPromoBackend.CrossPromoServer.Requests);
            Assert.Equal(4, UserStatistics.GetGamesLeftToCrossPromoPopup());

            // After this purchase the player has paid, and four more games bring no interstitial,
            // while the countdown still reads 4.
            BillingStandIn.AnswerNextPurchasePaid("onirim_iap_2_door_to_the_oniverse");
            InAppPurchaseManager.Instance.BuyProductID("onirim_iap_2_door_to_the_oniverse", () => { });
            for (int i = 0; i < 4; i++)
            {
                UserStatistics.UpdateStatistics(0, false);
            }
            ReturnToMainMenu();
            view = BuildCrossPromo();
            BuildMainMenu(view);

            Assert.False(view.ui.InterstitialPopup.activeSelf);
            Assert.Equal(4, UserStatistics.GetGamesLeftToCrossPromoPopup());
        }
    }
}
