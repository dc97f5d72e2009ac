/*
 * Runs the in-game menu and sends the player either back into a fresh game or out to the main
 * menu. Restart asks for confirmation in the tutorial or when a saved game exists, and otherwise
 * fades straight out. Every path ends in a fade to black, and Update loads the next scene once the
 * fade finishes. m_isQuit picks the scene. m_disableClick locks the buttons from the first
 * accepted click until the player declines a confirmation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Game.GameCommon;
using Common;
using Common.MultiResolution;
using Common.Menu;
using Common.Sound;

namespace Game.Controllers {

	public class GameMenuController : MenuController {
		#region Constants
		/// <summary>
		/// Fixed size given to the leaderboards panel in OnResultsNextClicked.
		/// </summary>
		public readonly Vector2 SCREEN_SIZE = new Vector2(2048f, 2416f);
		#endregion

		#region Serialized Member Fields
		[SerializeField] SceneFader m_blackScreen;
		[SerializeField] Canvas m_canvas;
		#endregion

		#region Private Member Fields
		/// <summary>
		/// When true, the post-fade load goes to MainMenu; otherwise it goes to the game scene for
		/// the current orientation.
		/// </summary>
		private bool m_isQuit;
		private bool m_disableClick;
		#endregion

		#region Lifecycle Methods
		public override void Start() {
			base.Start();
			// Relies on base.Start having set up m_UIMenuPanel; the window is its first child.
			m_uiMenuWindow = m_UIMenuPanel.GetChild(0);
			SetMenuTexts(m_uiMenuWindow);
		}

        void Awake() {
            // Both tutorial modes report the tutorial screen title; every other mode reports the
            // classic title.
            ScreenTracking.EScreenTitle gameScreenContext = 
                (GameSettings.Instance.IsTutorial || GameSettings.Instance.IsTutorialFreePlay) 
                    ? ScreenTracking.EScreenTitle.onirim_tutorial 
                    : ScreenTracking.EScreenTitle.onirim_classic_basic;

            ScreenTracking.ScreenTracker.ScreenOpened(ScreenTracking.EScreenContext.ingame, gameScreenContext, "not_applicable", "not_applicable");
        }

        public override void Update() {
            // Play time accumulates every frame; tutorial time is added only while IsTutorial is
            // set.
            Global.TimeSpentInGameSinceBoot += Time.deltaTime;

			if (GameSettings.Instance.IsTutorial) {
                Global.TimeSpentInTutorial += Time.deltaTime;
			}

			if (m_blackScreen.IsDoneFadingOut) {
				// The game scene name is "Game" followed by the orientation's ToString text, so
				// the reload matches the device orientation.
				string sceneName = m_isQuit ? "MainMenu" : string.Format("Game{0}", DeviceInfo.Instance.Orientation.ToString());

				// The event manager is reset before the scene change.
				GameEventManager.Instance.Reset();
				SceneManager.LoadScene(sceneName);
			}

			base.Update();
		}
		#endregion

		#region Public Methods
		public void OnRestartClicked() {
            OnRestartClicked("restart_button");
        }

        public void OnRestartClicked(string buttonTrackingId) {
            // The click is ignored while a confirmation window is animating or after an earlier
            // click was accepted.
            if (!m_disableClick && !m_isConfirmWindowAnimating) {
				if (GameSettings.Instance.IsTutorial) {
                    ScreenTracking.ScreenTracker.SetNavigationAction(buttonTrackingId, string.Empty);

                    CreateDarkBackground();
					StartCoroutine(ShowDarkBackground(true));
					m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_panelParent, Localization.LocalizationManager.Instance.GetString("RestartTutorialWarningId"), OnRestartTutorialWarningChoice);
					StartCoroutine(ShowWindow(true, m_confirmationWindow));
				} else if (SaveLoadGame.HasSavedGame()) {
					CreateDarkBackground();
					StartCoroutine(ShowDarkBackground(true));
					m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_panelParent, Localization.LocalizationManager.Instance.GetString("TakingLossWarningId"), (bool choice) => {
                        // The mode flags are passed as false, but the override below reads the
                        // mode from GameSettings instead.
                        OnTakeLossWarningChoice(choice, false, false, false, false, false);
                        ScreenTracking.ScreenTracker.SetNavigationAction(buttonTrackingId, string.Empty);
                    });
                    StartCoroutine(ShowWindow(true, m_confirmationWindow));
				} else {
                    // With no tutorial and no saved game there is nothing to lose, so a new match
                    // id is issued and the fade starts at once.
                    ScreenTracking.ScreenTracker.SetNavigationAction(buttonTrackingId, string.Empty);

                    m_blackScreen.FadeOut();

                    GameSettings.Instance.SetNewMatchID();

                    AmplitudeOnirim.SendMatchStart("ingame",
                        GameSettings.Instance.MatchID,
                        GameSettings.Instance.IsGlyphGame,
                        GameSettings.Instance.IsCrossroadsGame,
                        GameSettings.Instance.IsIntersectionGame,
                        GameSettings.Instance.IsOniverseGame,
                        GameSettings.Instance.IsScoreAttack);

                    m_isQuit = false;
				}

				// Locks clicks in every branch; only declining a confirmation unlocks them again.
				m_disableClick = true;
			}
		}

        public void OnReturnToMainClicked() {
            OnReturnToMainClicked("return_to_menu_menu_button");
        }

        public void OnReturnToMainClicked(string navigationAction) {
            // Unlike restart, this checks only m_disableClick. Sound stops over 0.4 s and the exit
            // is sent before the fade begins.
            if (!m_disableClick) {
                SoundManager.Instance.StopSound(0.4f);

                ScreenTracking.ScreenTracker.SetNavigationAction(navigationAction, string.Empty);

                GameEventManager.DispatchExitGame();
                m_blackScreen.FadeOut();
				m_isQuit = true;
				m_disableClick = true;
			}
		}


		protected override void OnTakeLossWarningChoice(bool confirmTakeLoss, bool isGlyphGame, bool isCrossroadsGame, bool isIntersectionGame, bool isOniverseGame, bool isScoreAttack) {
			// If the window is still animating, the choice is dropped and the window stays open.
			if (!m_isConfirmWindowAnimating) {
				if (confirmTakeLoss) {
					// On confirm, the saved game is cleared and statistics are updated. The old
					// match is closed with reason "restart" before a new match id is made and its
					// start is sent.
					SaveLoadGame.ClearGame();

					UserStatistics.UpdateStatistics(0, false, 0, false, false, false, false);                    

                    AmplitudeOnirim.SendMatchStop("restart",
                        GameSettings.Instance.MatchID,
                        GameSettings.Instance.IsGlyphGame,
                        GameSettings.Instance.IsCrossroadsGame,
                        GameSettings.Instance.IsIntersectionGame,
                        GameSettings.Instance.IsOniverseGame,
                        GameSettings.Instance.IsScoreAttack);

                    GameSettings.Instance.SetNewMatchID();

                    AmplitudeOnirim.SendMatchStart("ingame",
                        GameSettings.Instance.MatchID,
                        GameSettings.Instance.IsGlyphGame,
                        GameSettings.Instance.IsCrossroadsGame,
                        GameSettings.Instance.IsIntersectionGame,
                        GameSettings.Instance.IsOniverseGame,
                        GameSettings.Instance.IsScoreAttack);

                    m_blackScreen.FadeOut();
					m_isQuit = false;
				} else {
					m_disableClick = false;
				}

				// The window and dark background close whether or not the player confirmed.
				StartCoroutine(ShowWindow(false, m_confirmationWindow));
				StartCoroutine(ShowDarkBackground(false));
			}
		}

		private void OnRestartTutorialWarningChoice(bool confirmRestart) {
			if (!m_isConfirmWindowAnimating) {
				if (confirmRestart) {
					m_blackScreen.FadeOut();
					m_isQuit = false;
				} else {
                    // Declining clears the navigation action and unlocks clicks.
                    ScreenTracking.ScreenTracker.SetNavigationAction(string.Empty, string.Empty);
					m_disableClick = false;
				}

				StartCoroutine(ShowWindow(false, m_confirmationWindow));
				StartCoroutine(ShowDarkBackground(false));
			}
		}

        public void OnResultsNextClicked() {
			Transform leaderboards = Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("LeaderboardsPanel")).transform;
			LeaderboardsController leaderboardsController = leaderboards.GetComponent<LeaderboardsController>();

			leaderboards.name = "Leaderboards";
            
            // The panel goes under the canvas's first child.
            leaderboards.SetParent(m_canvas.transform.GetChild(0));
            leaderboards.localScale = MultiResolutionConstants.GenericPanelScale;

			RectTransform leaderboardsRect = leaderboardsController.GetComponent<RectTransform>();

			leaderboardsRect.anchorMin = new Vector2(0.5f, 0.5f);
			leaderboardsRect.anchorMax = new Vector2(0.5f, 0.5f);

			// With min and max anchors at the centre, zeroing the offsets shrinks the rect to
			// zero. The sizeDelta line then gives it exactly SCREEN_SIZE, centred.
			leaderboardsRect.offsetMax = new Vector2(0f, 0f);
			leaderboardsRect.offsetMin = new Vector2(0f, 0f);

            leaderboardsRect.sizeDelta = SCREEN_SIZE;

            // Each button uses its own tracking id but runs the same restart and quit flows as the
            // menu.
            leaderboardsController.AddRestartListener(() => { OnRestartClicked("victory_leaderboards_restart_button"); });
            leaderboardsController.AddQuitListener(() => { OnReturnToMainClicked("return_to_menu_leaderboards_button"); });
            leaderboardsController.Init(true);
		}

		/// <summary>
		/// Lets other code choose where the next completed fade-out leads.
		/// </summary>
		public void SetIsQuitAfterFadeOut(bool isQuit) {
			m_isQuit = isQuit;
		}
		#endregion
	}

}
