/*
 * Checks the confirmation windows for New Game over a saved match, Restart in game, Quit, and
 * resetting the statistics. In each case No leaves everything as it was, and Yes carries out the
 * action. The tests check the saved match id, the user statistics, the logged match events, the
 * active scene, or whether the app quit. The waits of a fraction of a second around each click
 * give a window time to open before it is clicked and to close afterwards.
 */
using Common;
using Common.Menu;
using Game.Controllers;
using MainMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    public class ConfirmationTests : MenuFixture
    {
        /// <summary>
        /// Plays a new base game until it is saved, then goes back to the main menu as the in-game
        /// quit does. Returns the saved match's id.
        /// </summary>
        private static string SaveAMatchAndReturnToTheMenu()
        {
            // A tenth of a second of frames is enough for the new match to be saved.
            Host.StartOrContinue();
            Frames(0.1f);
            Assert.True(SaveLoadGame.HasSavedGame());
            ReturnToMainMenu();
            return SaveLoadGame.CheckSavedGameMatchID();
        }

        [Fact]
        public void NewGameOverASavedOneAsksAndOnlyYesRecordsTheLossAndStartsAFreshMatch()
        {
            string savedMatch = SaveAMatchAndReturnToTheMenu();
            MainMenuController menu = BuildMainMenu();
            Transform panelParent = Get<Transform>(menu, "m_panelParent");
            // A saved match makes Continue clickable, which is why New Game asks first.
            Assert.True(menu.m_continueButton.interactable);

            menu.OnNewGameClicked();
            Transform window = panelParent.Find("ConfirmationWindow");
            Assert.NotNull(panelParent.Find("DarkBackground"));
            // The window sits over a dark background and warns that the saved match will count as
            // a loss.
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("TakingLossWarningId"), window.Find("Message").GetComponent<Text>().text);
            Frames(0.4f);
            Click(window.Find(MenuElementSpawner.NO_BUTTON_NAME));
            Frames(0.4f);

            Assert.Equal(0, panelParent.childCount);
            Assert.Equal(savedMatch, SaveLoadGame.CheckSavedGameMatchID());
            // No saves the match id and records no game played.
            Assert.Equal(0, UserStatistics.GetTotalGamePlayed());

            menu.OnNewGameClicked();
            Frames(0.4f);
            Click(panelParent.Find("ConfirmationWindow/" + MenuElementSpawner.YES_BUTTON_NAME));

            Assert.False(SaveLoadGame.HasSavedGame());
            Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
            // Yes counts the abandoned match as one game played and none won, then deletes the
            // save.
            Assert.Equal(0, UserStatistics.GetTotalGameWon());
            string newMatch = GameSettings.Instance.MatchID;
            Assert.NotEqual(savedMatch, newMatch);
            Assert.Equal(savedMatch, LastEvent("match_stop")["match_id"]);
            // The stop event names the old match with reason "restart", and the start event names
            // the new one.
            Assert.Equal("restart", LastEvent("match_stop")["reason"]);
            Assert.Equal(newMatch, LastEvent("match_start")["match_id"]);

            // Once the scene loads, the new match is both the live one and the saved one.
            Frames(1.2f);
            Assert.Equal("GamePortrait", SceneManager.GetActiveScene().name);
            Assert.Equal(newMatch, GameManager.Instance.GameState.MatchID);
            Assert.Equal(newMatch, SaveLoadGame.CheckSavedGameMatchID());
        }

        [Fact]
        public void RestartInGameAsksAndOnlyYesRecordsTheLossAndReloadsTheSceneWithANewMatch()
        {
            Host.StartOrContinue();
            Frames(0.1f);
            string savedMatch = GameManager.Instance.GameState.MatchID;

            GameObject menuObject = new GameObject("GameMenuController");
            // The object is built inactive, so Unity does not run the menu's Awake until the
            // fields set below are in place.
            menuObject.SetActive(false);
            GameMenuController menu = menuObject.AddComponent<GameMenuController>();
            Transform uiPanel = Node(menuObject.transform, "UIMenuPanel");
            Node(uiPanel, "Window");
            Transform panelParent = Node(menuObject.transform, "PanelParent");
            Set(menu, "m_blackScreen", BlackScreen(menuObject.transform));
            Set(menu, "m_UIMenuPanel", uiPanel);
            Set(menu, "m_panelParent", panelParent);
            menuObject.SetActive(true);
            Frames(Host.FRAME);

            menu.OnRestartClicked();
            Frames(0.4f);
            Click(panelParent.Find("ConfirmationWindow/" + MenuElementSpawner.NO_BUTTON_NAME));
            Frames(0.4f);

            Assert.Equal(0, panelParent.childCount);
            Assert.Equal(savedMatch, SaveLoadGame.CheckSavedGameMatchID());
            Assert.Equal(0, UserStatistics.GetTotalGamePlayed());

            menu.OnRestartClicked();
            Frames(0.4f);
            Click(panelParent.Find("ConfirmationWindow/" + MenuElementSpawner.YES_BUTTON_NAME));

            Assert.False(SaveLoadGame.HasSavedGame());
            Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
            string newMatch = GameSettings.Instance.MatchID;
            Assert.NotEqual(savedMatch, newMatch);
            Assert.Equal(savedMatch, LastEvent("match_stop")["match_id"]);
            // A restart from the game menu is logged with the origin "ingame".
            Assert.Equal("ingame", LastEvent("match_start")["origin"]);

            Frames(1.2f);
            // The scene reload destroys the menu object built by hand.
            Assert.Null(GameObject.Find("GameMenuController"));
            Assert.Equal(newMatch, GameManager.Instance.GameState.MatchID);
        }

        [Fact]
        public void QuitAsksAndOnlyYesQuitsTheApp()
        {
            MainMenuController menu = BuildMainMenu();

            menu.OnQuitGame();
            Assert.Equal(Localization.LocalizationManager.Instance.GetString("QuitGamePopupTitleId"), PopupTitle);
            // The second button is No: the popup closes and the app keeps running.
            Click(PopupButton(1));
            Frames(0.1f);

            Assert.Null(CurrentPopup);
            Assert.False(PlayerLoop.HasQuit);

            menu.OnQuitGame();
            // The first button is Yes; one frame later the app has quit.
            Click(PopupButton(0));
            Frames(Host.FRAME);

            Assert.True(PlayerLoop.HasQuit);
        }

        [Fact]
        public void ResettingTheStatisticsAsksAndYesZeroesThemAndTheirRows()
        {
            UserStatistics.UpdateStatistics(0, true, 4);
            // Two recorded games make row 0 of the statistics show 2.
            UserStatistics.UpdateStatistics(0, false);
            MainMenuController menu = BuildMainMenu();
            StatisticsController statistics = menu.m_statisticsController;
            Transform rows = statistics.m_statisticsPanel.Find("Content/StatisticsGroup");
            Frames(Host.FRAME);
            Assert.Equal("2", rows.Find("Row0/Cell/Value").GetComponent<Text>().text);

            statistics.OnResetStatisticsClick();
            Assert.True(statistics.IsResetStatsWindowOpen());
            Transform window = statistics.m_statisticsPanel.parent.Find("ConfirmationWindow");
            Frames(0.4f);
            Click(window.Find(MenuElementSpawner.NO_BUTTON_NAME));
            Frames(0.4f);
            // No keeps both recorded games and removes the window.
            Assert.Equal(2, UserStatistics.GetTotalGamePlayed());
            Assert.Null(statistics.m_statisticsPanel.parent.Find("ConfirmationWindow"));

            statistics.OnResetStatisticsClick();
            Frames(0.4f);
            Click(statistics.m_statisticsPanel.parent.Find("ConfirmationWindow/" + MenuElementSpawner.YES_BUTTON_NAME));

            Assert.Equal(0, UserStatistics.GetTotalGamePlayed());
            Assert.Equal(0, UserStatistics.GetTotalGameWon());
            // Yes zeroes the counts, counts one reset, and redraws the rows as 0.
            Assert.Equal(1, UserStatistics.GetStatResets());
            Assert.Equal("0", rows.Find("Row0/Cell/Value").GetComponent<Text>().text);
            Assert.Equal("0", rows.Find("Row1/Cell/Value").GetComponent<Text>().text);
        }
    }
}
