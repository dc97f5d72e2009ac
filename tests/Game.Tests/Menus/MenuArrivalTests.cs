using System;
using System.Collections.Generic;
using Common;
using MainMenu;
using RentaBex.CrossPromo.Plugin.UI;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Menus
{
    /// <summary>
    /// What the main menu offers when the player arrives at it: the more-games badge, the rate-app
    /// prompt and the cross-promotion interstitial.
    /// </summary>
    public class MenuArrivalTests : MenuFixture
    {
        /// <summary>
        /// Ends a match as GameManager.EndGame does, then goes back to the menu.
        /// </summary>
        private static MainMenuController ArriveAfterAMatch(bool won, CrossPromoView crossPromo = null)
        {
            UserStatistics.UpdateStatistics(0, won);
            Global.GameSessionJustCompleted = true;
            Global.GameSessionJustWon = won;
            ReturnToMainMenu();
            return BuildMainMenu(crossPromo);
        }

        [Fact]
        public void TheMoreGamesBadgeShowsThirtyDaysAfterTheLastVisitToTheCatalogue()
        {
            MainMenuController menu = BuildMainMenu();
            Assert.False(menu.m_moreGamesBadge.gameObject.activeSelf);
            Assert.True((DateTime.Now - Convert.ToDateTime(UserPreferences.GetMoreGamesTime())).TotalMinutes < 1);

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
            UserPreferences.SetGlyphsUnlocked(true);
            List<string> log = new List<string>();
            Application.logMessageReceived += Log;
            string rateTitle = Localization.LocalizationManager.Instance.GetString("RatePopupTitleId");
            try
            {
                ArriveAfterAMatch(true);
                Assert.Equal(rateTitle, PopupTitle);
                Assert.Equal(0, UserPreferences.GetGamesToNextRateApp());
                Click(PopupButton(1));
                Assert.Equal(2, UserPreferences.GetLastFibonacci());
                Assert.Equal(2, UserPreferences.GetGamesToNextRateApp());

                ArriveAfterAMatch(true);
                Assert.Null(Popups.CurrentPopup);
                ArriveAfterAMatch(false);
                Assert.Null(Popups.CurrentPopup);
                Assert.Equal(0, UserPreferences.GetGamesToNextRateApp());
                ArriveAfterAMatch(true);
                Assert.Equal(rateTitle, PopupTitle);

                Click(PopupButton(0));
                Assert.True(UserPreferences.GetRateAppRated());
                Assert.Contains(log, line => line.Contains("OpenURL(\"market://details?id="));
                ArriveAfterAMatch(true);
                Assert.True(Popups.CurrentPopup == null || PopupTitle != rateTitle);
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
        public void TheInterstitialListsThePublishedGamesEveryFourthGameOfAPlayerWhoPaidNothing()
        {
            CrossPromoBackend.CrossPromoServer.Put(CROSS_PROMO_URL + "/products", CATALOGUE);
            for (int i = 0; i < 3; i++)
            {
                UserStatistics.UpdateStatistics(0, false);
            }
            CrossPromoView view = BuildCrossPromo();
            BuildMainMenu(view);
            Assert.False(view.ui.InterstitialPopup.activeSelf);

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
