/*
 * Runs the main menu scene. Start refreshes statistics, the login button and the DLC toggles, then
 * tries a chain of incentive popups in which each one is skipped once an earlier one has been
 * shown. Play and Back move the buttons between the title and play layouts with coroutines. These
 * coroutines reparent each button into the matching slot of a target panel and count the
 * animations in flight, and Update keeps clicks blocked until that count is back to zero. The new
 * game, resume and tutorial paths write GameSettings and fade the black screen out, and Update
 * loads the game scene once the fade is done. Login and purchase events are subscribed in Start
 * and unsubscribed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.MultiResolution;
using Common.Menu;
using Common.Sound;
using Localization;
using ScreenTracking;
using Statistics;
using RentaBex.CrossPromo.Plugin.View;

namespace MainMenu
{
	/// <summary>
	/// Relies on the base MenuController for the confirmation window, the dark background,
	/// m_isConfirmWindowAnimating and the Start, Update and OnDestroy hooks, so each override here
	/// calls its base version.
	/// </summary>
	public class MainMenuController : MenuController
	{
		[SerializeField] public Transform m_mainPanel;
		[SerializeField] public Transform m_popupsPanel;
		/// <summary>
		/// Awake fades this in, StartGame fades it out, and Update polls IsDoneFadingOut to know
		/// when to leave the scene.
		/// </summary>
		[SerializeField] public SceneFader m_blackScreen;
		[SerializeField] public Transform m_creditsPanel;

		#region Buttons groups

		// Transform's hierarchies in main menu seems to be a bit long but it does not compare to what it was before and helps showing things better
		[SerializeField] public Transform m_playMenuTopButtons; // started the game
		[SerializeField] public Transform m_playMenuMiddleButtons; // started the game
		[SerializeField] public Transform m_playMenuTopBackButtons; // was in the game, went back
		[SerializeField] public Transform m_playMenuMiddleBackButtons; // was in the game, went back
		/// <summary>
		/// The quit button panels are only moved by AnimateButtons; EnableButtonsClick does not
		/// include them in the sections it toggles.
		/// </summary>
		[SerializeField] public Transform m_mainMenuTopQuitButtons;
		[SerializeField] public Transform m_mainMenuMiddleQuitButtons;
		[SerializeField] public GameObject m_quitButton;
		[SerializeField] public Transform m_mainMenuMiddleButtons; // arrived at game, transition to play
		[SerializeField] public Transform m_mainMenuBottomButtons; // arrived at game, transition to play

		#endregion

		[SerializeField] public Transform m_moreGamesBadge;
		/// <summary>
		/// Start makes this non-interactable when SaveLoadGame reports no saved game, so resuming
		/// is only offered when a save exists.
		/// </summary>
		[SerializeField] public Button m_continueButton;
		[SerializeField] public Button m_loginButton;		

		/// <summary>
		/// The IsEnabled states of these toggles are read when a new game is actually started, not
		/// when the New Game button is pressed.
		/// </summary>
		[SerializeField] private DLCToggle m_glyphsToggle;
		[SerializeField] private DLCToggle m_crossroadsToggle;
		[SerializeField] private DLCToggle m_oniverseToggle;

		[SerializeField] public UIPanelController m_uiPanelController;
		[SerializeField] public StatisticsController m_statisticsController;
		[SerializeField] public Transform m_accountManagementPanel;

		[SerializeField] public CrossPromoView m_crossPromoView;

		/// <summary>
		/// Total duration of one button move; AnimateButtons also waits half of it before the
		/// callback and half after.
		/// </summary>
		private const float BUTTONS_TRANSITION_TIME = 0.6f;
		/// <summary>
		/// Share of the move spent on the slow first phase in AnimateButtonDirectionToMiddle: 0.6 *
		/// 0.75 = 0.45 s, which leaves 0.15 s for the second phase.
		/// </summary>
		private const float BUTTONS_TRANSITION_RATIO_1 = 0.75f;
		/// <summary>
		/// Share of the move spent on the fast first phase in AnimateButtonMiddleToDirection: 0.6 *
		/// 0.25 = 0.15 s, which leaves 0.45 s. AnimateButtons also uses it as the sound delay in
		/// seconds.
		/// </summary>
		private const float BUTTONS_TRANSITION_RATIO_2 = 0.25f;

		/// <summary>
		/// Number of per-button move coroutines still running. Each one increments it on entry and
		/// decrements it at the end, and CanAnimate is true only at zero.
		/// </summary>
		private int m_objectsAnimatingCount = 0;

		/// <summary>
		/// When this is false and nothing is animating, Update turns clicks back on. Callers that
		/// must keep buttons blocked set it back to true right after EnableButtonsClick(false).
		/// </summary>
		private bool m_areButtonsClickable = true;
		private bool m_isInPlayScreen = false;
		private bool m_isVersionNumberSet = false;

		public enum MainMenuScreen
		{
			Title,
			Play,
		}

		/// <summary>
		/// Static, so the value outlives this instance and scene reloads, and the static
		/// SendCurrentScreenOpened can read it without an instance.
		/// </summary>
		private static MainMenuScreen currentScreen = MainMenuScreen.Title;
		public static MainMenuScreen CurrentScreen { get { return currentScreen; } }

		#region SendScreenOpened_Events
		/// <summary>
		/// Maps the current layout to its tracking title: Title gives main_menu_title, anything
		/// else gives main_menu_play.
		/// </summary>
		private static EScreenTitle currentScreenTitle
		{
			get
			{
				return CurrentScreen == MainMenuScreen.Title ? EScreenTitle.main_menu_title : EScreenTitle.main_menu_play;
			}
		}
		#endregion

		private void Awake()
		{
			// Puts the menu texts on the main panel before the first frame renders.
			SetMenuTexts(m_mainPanel);

			ScriptableObject.CreateInstance("RulebooksManager");

			m_blackScreen.FadeIn();

			// Single-touch input, so two fingers cannot press two menu buttons in the same frame.
			Input.multiTouchEnabled = false;

			Global.TimeSpentInAppSinceBoot = 0;

			// Awake always reports the title screen, because the menu opens on the title layout.
			ScreenTracker.ScreenOpened(EScreenContext.main_menu, EScreenTitle.main_menu_title, ScreenTracking.EScreenName.not_applicable, ScreenTracking.EScreenName.not_applicable);

		}

		public override void Start()
		{
			// The base Start has to run before the menu-specific setup below.
			base.Start();

			Statistics.StatisticsManager.Instance.UpdateStatistics();
			m_statisticsController.gameObject.SetActive(true);
			m_statisticsController.SetMainMenuController(this);

			m_creditsPanel.localScale = MultiResolutionConstants.GenericPanelScale;
			m_popupsPanel.localScale = MultiResolutionConstants.GenericPanelScale;

			if (!SaveLoadGame.HasSavedGame())
			{
				m_continueButton.interactable = false;
			}

			// These handlers are removed in OnDestroy; without that the manager would keep calling
			// into a destroyed menu.
			PlayRealAPIManager.Instance.OnAuthenticatedCallback += RefreshLoginButtonState;
			PlayRealAPIManager.Instance.OnDeauthenticatedCallback += RefreshLoginButtonState;

			RefreshLoginButtonState();

			InitDLCToggles();

			// The launch count is incremented before the incentives run, so the divisible-by-5
			// check in IncentiviseGlyphs sees this launch.
			UserStatistics.IncrementLaunches();

			// Incentives show logic
			bool isShownGlyphs = IncentiviseGlyphs();
			// Each call receives whether a higher-priority popup was already shown.
			// IncentiviseGlyphs needs glyphs locked and IncentiviseCrossroads needs them unlocked,
			// so those two can never both show. The cross-promo popup is skipped if any of the
			// three was shown.
			bool isShownRateApp = IncentiviseRateApp(isShownGlyphs);
			bool isShownCrossroads = IncentiviseCrossroads(isShownRateApp);
			bool isShownCrossPromoPopup = ShowCrossPromoPopup(isShownGlyphs || isShownRateApp || isShownCrossroads);

			// Flag resets at end
			Global.FirstArrivalInMainMenuThisSession = false;
			// These session flags are cleared only after the incentive checks have read them, so
			// they apply to a single arrival in the menu.
			Global.GameSessionJustCompleted = false;
			Global.GameSessionJustWon = false;

			m_quitButton.gameObject.SetActive(true);

			// A purchase refreshes the toggles; the string overload ignores the product id.
			InAppPurchaseManager.Instance.onItemPurchased += RefreshDLCToggles;

			UpdateMoreGamesBadge();
		}

		public override void Update()
		{
			// Fills the version into the credits text the first time the panel is seen active, and
			// clears the flag once the panel is hidden so the next opening runs it again. Replace
			// changes nothing when the placeholder is no longer in the text.
			if (m_creditsPanel.gameObject.activeSelf && !m_isVersionNumberSet)
			{
				SetVersionNumber();
				m_isVersionNumberSet = true;
			}
			else if (!m_creditsPanel.gameObject.activeSelf && m_isVersionNumberSet)
			{
				m_isVersionNumberSet = false;
			}

			if (m_blackScreen.IsDoneFadingOut)
			{
				// The scene name is "Game" followed by the device orientation's enum name. This
				// runs on every frame while IsDoneFadingOut stays true.
				SceneManager.LoadScene(string.Format("Game{0}", DeviceInfo.Instance.Orientation.ToString()));
			}

			// Turns clicks back on after a layout change once every button coroutine has finished,
			// because AnimateButtonMiddleToDirection brings the counter back to zero.
			if (!m_areButtonsClickable && CanAnimate())
			{
				EnableButtonsClick(true);
			}

			base.Update();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// The singletons can already be gone when this menu is torn down, so each one is
			// checked before its handlers are removed.
			if (PlayRealAPIManager.Instance != null)
			{
				PlayRealAPIManager.Instance.OnAuthenticatedCallback -= RefreshLoginButtonState;
				PlayRealAPIManager.Instance.OnDeauthenticatedCallback -= RefreshLoginButtonState;
			}

			if (InAppPurchaseManager.Instance != null)
			{
				InAppPurchaseManager.Instance.onItemPurchased -= RefreshDLCToggles;
			}
		}

		//---LOGIN-------------------------------------------------------------
		public void OnLoginClicked()
		{
			// A user who is not signed in starts the login flow with the login method recorded for
			// tracking; a signed-in user opens the account management panel instead.
			if (!PlayRealAPIManager.Instance.Authenticated)
			{
				// Track
				AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.MAIN_MENU_LOGIN_ICON;
				ScreenTracker.ScreenOpened(EScreenContext.account_flow, EScreenTitle.account_welcome, EScreenName.account_button, EScreenName.not_applicable);

				// Open welcome popup (the one for account_flow)
				PlayRealAPIManager.Instance.Login();
			}
			else
			{
				// Track
				ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.account_management, EScreenName.account_button, EScreenName.not_applicable);

				// Go to account menu
				m_uiPanelController.OpenPanel(m_accountManagementPanel);
			}
		}

		//---BUTTONS-------------------------------------------------------------
		public void OnPlayClicked()
		{
			// Ignored while any button is still moving, which keeps two layout changes from
			// running over the same buttons.
			if (CanAnimate())
			{
				EnableButtonsClick(false);
				// The quit buttons rise into the top quit panel while the main buttons drop to the
				// bottom panel, and both of those panels are hidden afterwards. The callback fires
				// half-way through the wait that follows the second group, and it brings the play
				// buttons down from their top panels into the visible middle panels.
				StartCoroutine(AnimateButtons(true, true, m_mainMenuMiddleQuitButtons, m_mainMenuTopQuitButtons, false));
				StartCoroutine(AnimateButtons(false, true, m_mainMenuMiddleButtons, m_mainMenuBottomButtons, true,
					delegate
				{
					StartCoroutine(AnimateButtons(false, false, m_playMenuTopButtons, m_playMenuMiddleButtons, false));
					StartCoroutine(AnimateButtons(false, false, m_playMenuTopBackButtons, m_playMenuMiddleBackButtons, false));
				}));

				m_isInPlayScreen = true;

				ScreenTracker.ScreenOpened(EScreenContext.main_menu, EScreenTitle.main_menu_play, EScreenName.play_button, EScreenName.not_applicable);
				currentScreen = MainMenuScreen.Play;

				// Toggle availability can change while the title layout is up, for example after a
				// purchase, so it is refreshed when the play layout opens.
				RefreshDLCToggles();
			}
		}

		public void OnNewGameClicked(bool scoreAttack = false)
		{
			// The navigation action is recorded before any branch, so it is tracked even when the
			// click is then ignored because a window is animating.
			ScreenTracker.SetNavigationAction(scoreAttack ? EScreenName.score_attack_button : EScreenName.new_game_button, EScreenName.empty);
			if (!m_isConfirmWindowAnimating)
			{
				// The branches are tried in this order: an existing save asks for confirmation
				// before it is lost; any completed game starts play directly; a player who has
				// never played and never saw the tutorial gets a choice popup; anyone else starts
				// directly.
				if (SaveLoadGame.HasSavedGame())
				{
					// Tmp disable buttons click until event to progress game is sent to api
					EnableButtonsClick(false);
					// Buttons stay blocked while the confirmation is up. Setting the flag back to
					// true stops Update from turning them on again; OnTakeLossWarningChoice's
					// cancel path clears it.
					m_areButtonsClickable = true;

					CreateDarkBackground();
					StartCoroutine(ShowDarkBackground(true));

					// The toggle states and the intersection preference inside this lambda are
					// read when the player answers, not when the window opens.
					m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_panelParent, LocalizationManager.Instance.GetString("TakingLossWarningId"), (bool choice) => OnTakeLossWarningChoice(choice, m_glyphsToggle.IsEnabled(), m_crossroadsToggle.IsEnabled(), UserPreferences.GetCrossroadsIntersection(), m_oniverseToggle.IsEnabled(), scoreAttack));
					StartCoroutine(ShowWindow(true, m_confirmationWindow));

					if (!UserPreferences.GetTutorialPlayedOrSkipped())
					{
						UserPreferences.SetTutorialPlayedOrSkipped(true);
					}
				}
				else if (UserStatistics.GetTotalGamePlayed() > 0)
				{
					if (!UserPreferences.GetTutorialPlayedOrSkipped())
					{
						UserPreferences.SetTutorialPlayedOrSkipped(true);
					}

					StartNewGame(m_glyphsToggle.IsEnabled(), m_crossroadsToggle.IsEnabled(), UserPreferences.GetCrossroadsIntersection(), m_oniverseToggle.IsEnabled(), scoreAttack);
				}
				else if (!UserPreferences.GetTutorialPlayedOrSkipped())
				{
					UserPreferences.SetTutorialPlayedOrSkipped(true);

					// Without a popup controller this branch starts nothing, although the tutorial
					// flag has already been saved as seen.
					if (PopupsController.Instance != null)
					{
						PopupsController multiChoicePopup = PopupsController.Instance;
						string title = LocalizationManager.Instance.GetString("TutorialTitleId");
						string message = LocalizationManager.Instance.GetString("TutorialMessageId");
						List<string> buttons = new List<string>
						{
							LocalizationManager.Instance.GetString("TutorialId"),
							LocalizationManager.Instance.GetString("NewGameId")
						};
						List<System.Action> buttonsCallbacks = new List<System.Action>
						{
							() => OnTutorialClicked(),
							() => StartNewGame(m_glyphsToggle.IsEnabled(), m_crossroadsToggle.IsEnabled(), UserPreferences.GetCrossroadsIntersection(), m_oniverseToggle.IsEnabled(), scoreAttack)
						};
						// The callbacks line up with the button labels by index: the first runs
						// the tutorial, the second starts a normal game.
						multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, -1, -1);
					}
				}
				else
				{
					StartNewGame(m_glyphsToggle.IsEnabled(), m_crossroadsToggle.IsEnabled(), UserPreferences.GetCrossroadsIntersection(), m_oniverseToggle.IsEnabled(), scoreAttack);
				}
			}
		}

		/// <summary>
		/// Blocks clicks for the rest of the scene, clears every tutorial flag, creates a new match
		/// id and sends the match start event with that id before StartGame starts the fade-out.
		/// </summary>
		private void StartNewGame(bool isGlyphGame, bool isCrossroadsGame, bool isIntersectionGame, bool isOniverseGame, bool isScoreAttack)
		{
			EnableButtonsClick(false);
			m_areButtonsClickable = true;

			GameSettings.Instance.IsTutorial = false;
			GameSettings.Instance.IsTutorialFreePlay = false;
			GameSettings.Instance.TutorialToFreePlayTransition = false;
			GameSettings.Instance.SetNewMatchID();

			AmplitudeOnirim.SendMatchStart("main", GameSettings.Instance.MatchID, isGlyphGame, isCrossroadsGame, isIntersectionGame, isOniverseGame, isScoreAttack);

			StartGame(isGlyphGame, isCrossroadsGame, isIntersectionGame, isOniverseGame, isScoreAttack);
		}

		/// <summary>
		/// When glyphs are locked, offers to log in: the first button starts login tracked as the
		/// glyph button, the second does nothing. When glyphs are unlocked, it does nothing.
		/// </summary>
		private void OnGlyphsClicked()
		{
			if (!UserPreferences.GetGlyphsUnlocked() && PopupsController.Instance != null)
			{
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("GlyphsButtonIncentiviseTitleId");
				string message = LocalizationManager.Instance.GetString("GlyphsButtonIncentiviseMessageId");
				List<string> buttons = new List<string>
				{
					LocalizationManager.Instance.GetString("GenericButtonOkId"),
					LocalizationManager.Instance.GetString("GenericButtonCancelId")
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() =>
					{
						// Track
						AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.NEW_GAME_GLYPH_BUTTON;
						PlayRealAPIManager.Instance.Login();
						ScreenTracker.ScreenOpened(EScreenContext.account_flow, EScreenTitle.account_welcome, EScreenName.glyphs_button, EScreenName.not_applicable);
					},
					() => {}
				};
				multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}

			return;
		}

		public void OnResumeGameClicked()
		{
			ScreenTracker.SetNavigationAction(EScreenName.continue_game_button, EScreenName.empty);

			// Keeps the previous match id and sends no match start event. StartGame gets no
			// arguments, so every mode flag is written as false.
			EnableButtonsClick(false);
			m_areButtonsClickable = true;
			GameSettings.Instance.IsTutorial = false;
			GameSettings.Instance.IsTutorialFreePlay = false;

			StartGame();
		}

		public void OnTutorialClicked()
		{
			ScreenTracker.SetNavigationAction(EScreenName.tutorial_button, EScreenName.empty);

			EnableButtonsClick(false);
			m_areButtonsClickable = true;

			// Gets a fresh match id like a new game but turns the tutorial on, then fades out with
			// every mode flag false.
			GameSettings.Instance.SetNewMatchID();
			GameSettings.Instance.IsTutorial = true;
			GameSettings.Instance.IsTutorialFreePlay = false;
			GameSettings.Instance.TutorialToFreePlayTransition = false;

			StartGame();
		}

		public void OnDLCInfoClicked()
		{
			if (PopupsController.Instance != null)
			{
				// The popup gets whether Crossroads is unlocked plus a callback that stores the
				// intersection choice through OnIntersectionEnabled.
				PopupsController.Instance.ShowAllInfoDLCPopup(EPopupQueue.Low, UserPreferences.GetCrossroadsUnlocked(), (value) => OnIntersectionEnabled(value), 1, -1);
			}
		}

		public void OnIntersectionEnabled(bool value)
		{
			UserPreferences.SetCrossroadsIntersection(value);
		}

		public void OnBackFromPlayClicked()
		{
			if (CanAnimate())
			{
				EnableButtonsClick(false);
				// The reverse of OnPlayClicked: both play groups rise into the top panels, which
				// are then hidden. Half-way through the wait after the second group, the main and
				// quit buttons come back down into their middle panels, which stay visible.
				StartCoroutine(AnimateButtons(true, true, m_playMenuMiddleBackButtons, m_playMenuTopBackButtons, false));
				StartCoroutine(AnimateButtons(true, true, m_playMenuMiddleButtons, m_playMenuTopButtons, true,
					delegate
				{
					StartCoroutine(AnimateButtons(true, false, m_mainMenuBottomButtons, m_mainMenuMiddleButtons, false));
					StartCoroutine(AnimateButtons(true, false, m_mainMenuTopQuitButtons, m_mainMenuMiddleQuitButtons, false));
				}));

				m_isInPlayScreen = false;

				ScreenTracker.SetNavigationAction(EScreenName.back_from_play_button, EScreenName.empty);
				currentScreen = MainMenuScreen.Title;
			}
		}

		public void OnQuitGame()
		{
			Debug.Log("quit");

			if (PopupsController.Instance != null)
			{
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("QuitGamePopupTitleId");
				string message = LocalizationManager.Instance.GetString("QuitGamePopupMessageId");
				List<string> buttons = new List<string>
				{
					LocalizationManager.Instance.GetString("GenericButtonYesId"),
					LocalizationManager.Instance.GetString("GenericButtonNoId")
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() => Application.Quit(),
					() => {}
				};
				// The first button quits the application, the second closes the popup without
				// doing anything.
				multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}
		}

		public void OnDLCToggle(bool value)
		{
		}

		//---MORE GAMES-------------------------------------------------
		public void OnMoreGamesClicked()
		{
			// Storing the current time here hides the badge, and UpdateMoreGamesBadge keeps it
			// hidden for the next 30 days.
			UserPreferences.SetMoreGamesTime(System.DateTime.Now.ToString());
			m_moreGamesBadge.gameObject.SetActive(false);
		}

		//---UTILITIES-------------------------------------------------------------
		private void EnableButtonsClick(bool enable)
		{
			// Blocks or unblocks the six main and play button sections by switching UI raycasts,
			// without deactivating any object.
			m_areButtonsClickable = enable;
			EnableButtonSection(m_mainMenuMiddleButtons, enable);
			EnableButtonSection(m_mainMenuBottomButtons, enable);
			EnableButtonSection(m_playMenuTopButtons, enable);
			EnableButtonSection(m_playMenuMiddleButtons, enable);
			EnableButtonSection(m_playMenuTopBackButtons, enable);
			EnableButtonSection(m_playMenuMiddleBackButtons, enable);
		}

		private void EnableButtonSection(Transform buttonSection, bool enable)
		{
			// Only direct children of the section are visited. A child whose first child has no
			// children of its own is left untouched.
			foreach (Transform itemButton in buttonSection)
			{
				if (itemButton.childCount > 0 && itemButton.GetChild(0).childCount > 0)
				{
					// Switching raycastTarget off makes the button's image ignore pointer hits, so
					// the button cannot be pressed while it stays visible.
					itemButton.GetChild(0).GetComponent<Image>().raycastTarget = enable;
				}
			}
		}

		private void StartGame(bool isGlyphGame = false, bool isCrossroadsGame = false, bool isIntersectionGame = false, bool isOniverseGame = false, bool isScoreAttack = false)
		{
			// All five mode flags are overwritten on every call, so a caller that passes nothing
			// resets them to false.
			GameSettings.Instance.IsGlyphGame = isGlyphGame;
			GameSettings.Instance.IsCrossroadsGame = isCrossroadsGame;
			GameSettings.Instance.IsIntersectionGame = isIntersectionGame;
			GameSettings.Instance.IsOniverseGame = isOniverseGame;
			GameSettings.Instance.IsScoreAttack = isScoreAttack;
			m_blackScreen.FadeOut();
		}
		// Main Menu Window class override
		protected override void OnTakeLossWarningChoice(bool confirmTakeLoss, bool isGlyphGame, bool isCrossroadsGame, bool isIntersectionGame, bool isOniverseGame, bool isScoreAttack)
		{
			// Clicks that arrive while the confirmation window is still animating are dropped.
			if (!m_isConfirmWindowAnimating)
			{
				//----- X BUTTON -----//
				if (confirmTakeLoss)
				{
					// Confirming records the abandoned saved game as a loss before the save is
					// cleared.
					UserStatistics.UpdateStatistics(0, false, 0, false, false, false, false);

					// Start game
					AmplitudeOnirim.SendMatchStop("restart",
						SaveLoadGame.CheckSavedGameMatchID(),
						SaveLoadGame.CheckIfSavedGameWasGlyphs(),
						SaveLoadGame.CheckIfSavedGameWasCrossroads(),
						SaveLoadGame.CheckIfSavedGameWasIntersection(),
						SaveLoadGame.CheckIfSavedGameWasOniverse(),
						SaveLoadGame.CheckIfSavedGameWasScoreAttack()
					);

					SaveLoadGame.ClearGame();

					// Confirming then builds a new game the same way as StartNewGame.
					GameSettings.Instance.SetNewMatchID();

					GameSettings.Instance.IsTutorial = false;
					GameSettings.Instance.IsTutorialFreePlay = false;
					GameSettings.Instance.TutorialToFreePlayTransition = false;

					AmplitudeOnirim.SendMatchStart("main", GameSettings.Instance.MatchID, isGlyphGame, isCrossroadsGame, isIntersectionGame, isOniverseGame, isScoreAttack);

					StartGame(isGlyphGame, isCrossroadsGame, isIntersectionGame, isOniverseGame, isScoreAttack);
				}
				//----- OK BUTTON -----//
				else
				{
					// Calling EnableButtonsClick(false) leaves the flag false, so Update turns
					// clicks back on in the next frame in which nothing is animating.
					EnableButtonsClick(false);

					ScreenTracker.SetNavigationAction(EScreenName.empty, EScreenName.empty);
				}

				// Both outcomes close the dark background and the window.
				StartCoroutine(ShowDarkBackground(false));
				StartCoroutine(ShowWindow(false, m_confirmationWindow));
			}
		}

		public bool CanAnimate()
		{
			// The counter is at or below zero only when no button coroutine is in flight.
			return m_objectsAnimatingCount <= 0;
		}

		private void SetVersionNumber()
		{
			// Expects the credits panel's first child to hold an object named VersionId that
			// carries a Text component, and swaps the version placeholder for Application.version.
			Text versionText = m_creditsPanel.GetChild(0).Find("VersionId").GetComponent<Text>();
			versionText.text = versionText.text.Replace("[version]", Application.version);
		}

		protected override void UnlockGlyphs()
		{
			// After the base unlock runs, the toggles are refreshed so the glyph toggle shows it
			// is available at once.
			base.UnlockGlyphs();
			RefreshDLCToggles();
		}

		private void RefreshLoginButtonState()
		{
			bool authenticated = PlayRealAPIManager.Instance.Authenticated;
			// ColorBlock is a struct, so the copy is edited and then assigned back; editing
			// m_loginButton.colors in place would not reach the button.
			ColorBlock colors = m_loginButton.colors;

			// White when the user is signed in, gray otherwise, for the normal, highlighted and
			// pressed states alike.
			colors.normalColor = authenticated ? Color.white : Color.gray;
			colors.highlightedColor = authenticated ? Color.white : Color.gray;
			colors.pressedColor = authenticated ? Color.white : Color.gray;

			m_loginButton.colors = colors;

			Canvas.ForceUpdateCanvases(); // this seems to be needed to have the color refreshed
		}

		//---DLC-------------------------------------------------------
		public void InitDLCToggles()
		{
			// Each toggle gets its unlocked state, its saved enabled state, the popup method for
			// its expansion and the preference setter that stores its enabled state.
			m_glyphsToggle.Init(UserPreferences.GetGlyphsUnlocked(), UserPreferences.GetGlyphsEnabled(), ShowGlyphsInfoPopup, UserPreferences.SetGlyphsEnabled);
			m_crossroadsToggle.Init(UserPreferences.GetCrossroadsUnlocked(), UserPreferences.GetCrossroadsEnabled(), ShowCrossroadsInfoPopup, UserPreferences.SetCrossroadsEnabled);
			m_oniverseToggle.Init(UserPreferences.GetOniverseUnlocked(), UserPreferences.GetOniverseEnabled(), ShowOniverseInfoPopup, UserPreferences.SetOniverseEnabled);
		}

		private void ShowGlyphsInfoPopup()
		{
			if (PopupsController.Instance != null)
			{
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("GlyphsActivateTitleId");
				// The first button starts login tracked as the glyph button. The second label is
				// empty, and its callback does nothing.
				string message = LocalizationManager.Instance.GetString("GlyphsUnlockMessageId");
				List<string> buttons = new List<string>
				{
					LocalizationManager.Instance.GetString("ExpansionUnlockButtonId"),
					string.Empty
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() =>
					{
						// Track
						AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.NEW_GAME_GLYPH_BUTTON;
						PlayRealAPIManager.Instance.Login();
					},
					() => {}
				};
				multiChoicePopup.ShowDLCPopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}
		}
		
		private void ShowCrossroadsInfoPopup()
		{
			Product crossroadsInapp = InAppPurchaseManager.Instance.GetProductByID("onirim_iap_1_crossroads");
			// The price label falls back to an empty string when the product or its metadata is
			// unavailable, so the buy button text is still formatted.
			string localizedPriceString = (crossroadsInapp != null && crossroadsInapp.metadata != null) ? crossroadsInapp.metadata.localizedPriceString : string.Empty;

			if (PopupsController.Instance != null)
			{
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("CrossroadsActivateTitleId");
				string message = LocalizationManager.Instance.GetString("CrossroadsUnlockMessageId");
				List<string> buttons = new List<string>
				{
					string.Format(LocalizationManager.Instance.GetString("ExpansionBuyButtonId"), localizedPriceString),
					string.Empty
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() =>
					{
						// Starts the purchase and passes ShowInAppNotInitialized as the callback.
						// A completed purchase reaches this menu through onItemPurchased, which
						// RefreshDLCToggles handles.
						InAppPurchaseManager.Instance.BuyProductID("onirim_iap_1_crossroads", ShowInAppNotInitialized);
					},
					() => {}
				};
				multiChoicePopup.ShowDLCPopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}
		}
		
		private void ShowOniverseInfoPopup()
		{
			Product oniverseInapp = InAppPurchaseManager.Instance.GetProductByID("onirim_iap_2_door_to_the_oniverse");
			string localizedPriceString = (oniverseInapp != null && oniverseInapp.metadata != null) ? oniverseInapp.metadata.localizedPriceString : string.Empty;

			if (PopupsController.Instance != null)
			{
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("OniverseActivateTitleId");
				string message = LocalizationManager.Instance.GetString("OniverseUnlockMessageId");
				List<string> buttons = new List<string>
				{
					string.Format(LocalizationManager.Instance.GetString("ExpansionBuyButtonId"), localizedPriceString),
					string.Empty
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() =>
					{
						// Same flow as ShowCrossroadsInfoPopup, but for the Oniverse product.
						InAppPurchaseManager.Instance.BuyProductID("onirim_iap_2_door_to_the_oniverse", ShowInAppNotInitialized);
					},
					() => {}
				};
				multiChoicePopup.ShowDLCPopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}
		}

		private void ShowInAppNotInitialized()
		{
			if (PopupsController.Instance != null)
			{
				// A popup with one continue button whose action does nothing.
				PopupsController.Instance.ShowMultipleChoicePopup(LocalizationManager.Instance.GetString("APINullResponseTitleId"), LocalizationManager.Instance.GetString("APINullResponseId"), LocalizationManager.Instance.GetString("GenericButtonContinueId"), EPopupQueue.Low, () => { }, true);
			}
		}

		/// <summary>
		/// Matches the onItemPurchased signature; the product id is not used, and all three toggles
		/// are refreshed.
		/// </summary>
		public void RefreshDLCToggles(string productId)
		{
			RefreshDLCToggles();
		}

		public void RefreshDLCToggles()
		{
			// Unity's overloaded == treats a destroyed object as null, so the refresh is skipped
			// when the controller or a toggle no longer exists.
			if (this != null && this.gameObject != null && m_glyphsToggle != null && m_crossroadsToggle != null && m_oniverseToggle != null)
			{
				m_glyphsToggle.RefreshAvailability(UserPreferences.GetGlyphsUnlocked());
				m_crossroadsToggle.RefreshAvailability(UserPreferences.GetCrossroadsUnlocked());
				m_oniverseToggle.RefreshAvailability(UserPreferences.GetOniverseUnlocked());
			}
		}

		/// <summary>
		/// Shows at most one login popup and returns true when it did. The first-game popup is
		/// offered once ever, after a completed game; the other is offered on the session's first
		/// arrival when the launch count is a multiple of 5. The return value is true even when no
		/// popup controller exists.
		/// </summary>
		private bool IncentiviseGlyphs()
		{
			// Not shown if already unlocked
			if (UserPreferences.GetGlyphsUnlocked())
			{
				return false;
			}

			// Shown only the first time after first game was completed
			if (Global.GameSessionJustCompleted && !UserPreferences.GetFirstGameIncentivised())
			{
				// Make sure this only happens once
				UserPreferences.SetFirstGameIncentivised(true);

				// Show incentive popup for first completed game
				if (PopupsController.Instance != null)
				{
					PopupsController multiChoicePopup = PopupsController.Instance;
					string title = LocalizationManager.Instance.GetString("FirstGameIncentiviseTitleId");
					string message = LocalizationManager.Instance.GetString("FirstGameIncentiviseMessageId");
					List<string> buttons = new List<string>
					{
						LocalizationManager.Instance.GetString("GenericButtonOkId"),
						LocalizationManager.Instance.GetString("GenericButtonCancelId")
					};
					List<System.Action> buttonsCallbacks = new List<System.Action>
					{
						() =>
						{
							// Track
							AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.FIRST_GAME_COMPLETED_POPUP;
							PlayRealAPIManager.Instance.Login();
							ScreenTracker.ScreenOpened(EScreenContext.account_flow, EScreenTitle.account_welcome, EScreenName.glyphs_first_game_incentive, EScreenName.not_applicable);
						},
						() => {}
					};
					multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
				}
				return true;
			}
			// General incentive to login and activate glyphs
			else if (Global.FirstArrivalInMainMenuThisSession && UserStatistics.GetLaunches() % 5 == 0)
			{
				// Example: the 10th launch shows this popup, the 11th does not. Returning to the
				// menu later in the same session does not show it, because
				// FirstArrivalInMainMenuThisSession is cleared after Start.
				if (PopupsController.Instance != null)
				{
					PopupsController multiChoicePopup = PopupsController.Instance;
					string title = LocalizationManager.Instance.GetString("5LaunchesIncentiviseTitleId");
					string message = LocalizationManager.Instance.GetString("5LaunchesIncentiviseMessageId");
					List<string> buttons = new List<string>
					{
						LocalizationManager.Instance.GetString("GenericButtonOkId"),
						LocalizationManager.Instance.GetString("GenericButtonCancelId")
					};
					List<System.Action> buttonsCallbacks = new List<System.Action>
					{
						() =>
						{
							// Track
							AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.LAUNCHES_POPUP;
							PlayRealAPIManager.Instance.Login();
							ScreenTracker.ScreenOpened(EScreenContext.account_flow, EScreenTitle.account_welcome, EScreenName.glyphs_regular_incentive, EScreenName.not_applicable);
						},
						() => {}
					};
					multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true only when the popup was actually shown, and shownGlyphs suppresses it so
		/// the two never stack.
		/// </summary>
		private bool IncentiviseRateApp(bool shownGlyphs)
		{
			// Not shown if already rated or don't ask again
			if (UserPreferences.GetRateAppRated() || UserPreferences.GetRateAppDontAsk())
			{
				return false;
			}

			if (Global.GameSessionJustCompleted)
			{
				// Every completed game counts down toward the next prompt, and the count stops at
				// zero. Example: a stored 2 becomes 1 with no popup; after the next completed game
				// it becomes 0 and the popup shows if that game was won. After a loss the value
				// stays at 0 until a win.
				int remaining = UserPreferences.GetGamesToNextRateApp();
				if (remaining > 0)
				{
					remaining--;
					UserPreferences.SetGamesToNextRateApp(remaining);
				}

				// Shown only after the first game won
				if (remaining <= 0 && Global.GameSessionJustWon && !shownGlyphs && PopupsController.Instance != null)
				{
					PopupsController multiChoicePopup = PopupsController.Instance;
					string title = LocalizationManager.Instance.GetString("RatePopupTitleId");
					string message = LocalizationManager.Instance.GetString("RatePopupMessageId");
					List<string> buttons = new List<string>
					{
						LocalizationManager.Instance.GetString("RatePopupYesId"),
						LocalizationManager.Instance.GetString("RatePopupLaterId"),
						LocalizationManager.Instance.GetString("RatePopupNeverId")
					};
					List<System.Action> buttonsCallbacks = new List<System.Action>
					{
						() =>
						{
							UserPreferences.SetRateAppRated(true);
							Application.OpenURL(string.Format("market://details?id={0}", Application.identifier));
						},
						() =>
						{
							// "Later" stores the next value from GetNextFibonacci as both the last
							// value and the new countdown. If it returns 5, the prompt can come
							// back after 5 more completed games.
							int nextFibonacci = UserPreferences.GetNextFibonacci(UserPreferences.GetLastFibonacci());
							Debug.Log("nextFibonacci " + nextFibonacci);
							UserPreferences.SetLastFibonacci(nextFibonacci);
							UserPreferences.SetGamesToNextRateApp(nextFibonacci);
						},
						() => UserPreferences.SetRateAppDontAsk(true)
					};
					multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Needs a won game, no rate popup this time, the game counter for this incentive at zero
		/// and glyphs unlocked; it also needs at least one paid expansion still locked. The counter
		/// is reset only when the popup is actually shown.
		/// </summary>
		private bool IncentiviseCrossroads(bool shownRateApp)
		{
			// Previously shown/rated or general gameplay counter not met
			if (!Global.GameSessionJustWon || shownRateApp || UserStatistics.GetGamesLeftToCrossroadsIncentive() > 0 || !UserPreferences.GetGlyphsUnlocked())
			{
				return false;
			}

			// Don't show incentive if both Oniverse and Crossroads already unlocked
			if (UserPreferences.GetCrossroadsUnlocked() && UserPreferences.GetOniverseUnlocked())
			{
				return false;
			}
			// Only one unlocked
			else
			{
				// True offers Crossroads and false offers Oniverse. Whichever expansion is still
				// locked gets the offer; if both are locked, a random value above 0.5 picks
				// Crossroads, so each is chosen about half the time.
				bool crossroadsOrOniverse = false;

				// If Crossroads already unlocked
				if (UserPreferences.GetCrossroadsUnlocked())
				{
					crossroadsOrOniverse = false;
				}
				// If Oniverse already unlocked
				else if (UserPreferences.GetOniverseUnlocked())
				{
					crossroadsOrOniverse = true;
				}
				// If both locked randomly choose
				else
				{
					// Roll a dice, if > 0.5 show Crossroads, else show Oniverse
					crossroadsOrOniverse = UnityEngine.Random.Range(0f, 1f) > 0.5f;
				}

				if (PopupsController.Instance != null)
				{
					PopupsController multiChoicePopup = PopupsController.Instance;
					
					string title = crossroadsOrOniverse
						? LocalizationManager.Instance.GetString("IncentiviseCrossroadsPopupTitleId")
						: LocalizationManager.Instance.GetString("IncentiviseOniversePopupTitleId");

					string message = crossroadsOrOniverse
						? LocalizationManager.Instance.GetString("IncentiviseCrossroadsPopupMessageId")
						: LocalizationManager.Instance.GetString("IncentiviseOniversePopupMessageId");

					List<string> buttons = new List<string>
					{
						LocalizationManager.Instance.GetString("GenericButtonOkId"),
						LocalizationManager.Instance.GetString("GenericButtonCancelId")
					};

					// OK opens the buy popup of the chosen expansion, and Cancel has a null
					// callback.
					List<System.Action> buttonsCallbacks = new List<System.Action>
					{
						() => { if (crossroadsOrOniverse) ShowCrossroadsInfoPopup(); else ShowOniverseInfoPopup(); },
						null
					};

					multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);

					//Reset counter to not show again soon
					UserStatistics.ResetGamesLeftToCrossroadsIncentive();

					return true;
				}
			}

			return false;
		}

		private bool ShowCrossPromoPopup(bool higherPriorityShown, bool ignoreCounter = false)
		{
			// Skipped when an incentive popup was shown, when any paid expansion is unlocked, when
			// the games counter has not run down (unless ignoreCounter is true), or when the view
			// is missing or says no interstitial can be shown.
			if (higherPriorityShown || UserPreferences.GetAnyPaidExpansionUnlocked() ||
				(!ignoreCounter && UserStatistics.GetGamesLeftToCrossPromoPopup() > 0) ||
				m_crossPromoView == null || !m_crossPromoView.CanInterstitialBeShown())
			{
				return false;
			}

			AmplitudeOnirim.SendCrosspromoOpened("interstitial");

			ScreenTracker.SetNavigationAction(EScreenName.empty, EScreenName.empty);
			ScreenTracker.ScreenOpened(EScreenContext.main_menu, EScreenTitle.crosspromo_more_games_popup, EScreenName.interstitial, EScreenName.not_applicable);

			m_crossPromoView.ShowInterstitialPopup();
			// The counter is reset only after the interstitial was really shown, so a skipped
			// launch does not restart the wait.
			UserStatistics.ResetGamesLeftToCrossPromoPopup();

			return true;
		}
		/// <summary>
		/// Asks for push permission at most once, and only after at least 2 completed games. The
		/// flag is saved before the popup opens, so dismissing it does not bring the prompt back.
		/// </summary>
		private void AskForPushPermissions()
		{
			// Ask for notifications if conditions: >= 2 finished games during all lifetime and has not ask before
			if (UserStatistics.GetTotalGamePlayed() >= 2 &&
				!UserPreferences.GetNotificationsRequested() &&
				PopupsController.Instance != null
				)
			{
				UserPreferences.SetNotificationsRequested(true);
				PopupsController multiChoicePopup = PopupsController.Instance;
				string title = LocalizationManager.Instance.GetString("PushPermissionRequestPopupTitleId");
				string message = LocalizationManager.Instance.GetString("PushPermissionRequestPopupMessageId");
				List<string> buttons = new List<string>
				{
					LocalizationManager.Instance.GetString("PushPermissionRequestPopupYesId"),
					LocalizationManager.Instance.GetString("PushPermissionRequestPopupNoId"),
				};
				List<System.Action> buttonsCallbacks = new List<System.Action>
				{
					() =>
					{
						// "Yes" saves the notification preference and then registers with the push
						// service; "No" has a null callback.
						UserPreferences.SetNotifications(true);
						OneSignal.RegisterForPushNotifications();
					},
					null
				};
				multiChoicePopup.ShowMultipleChoicePopup(title, message, buttons, EPopupQueue.Low, buttonsCallbacks, 1, 0);
			}
		}

		private void UpdateMoreGamesBadge()
		{
			// The stored time is written with DateTime.Now.ToString() and read back with
			// Convert.ToDateTime, both using the current culture's format.
			string cacheTime = UserPreferences.GetMoreGamesTime();
			if (string.IsNullOrEmpty(cacheTime))
			{
				UserPreferences.SetMoreGamesTime(System.DateTime.Now.ToString());
				// On the first run there is no stored time, so the badge starts hidden and the
				// 30-day window starts now.
				m_moreGamesBadge.gameObject.SetActive(false);
			}
			else
			{
				System.DateTime lastVisitTime = System.Convert.ToDateTime(cacheTime);
				// Compare returns a negative value when last visit plus 30 days is earlier than
				// now. Example: a stored time 31 days ago gives a negative result and the badge is
				// shown; one 29 days ago gives a positive result and the badge stays hidden.
				int cacheExpired = System.DateTime.Compare(lastVisitTime.AddDays(30.00), System.DateTime.Now);
				m_moreGamesBadge.gameObject.SetActive(cacheExpired < 0 ? true : false);
			}
		}

		#region Coroutines
		/// <summary>
		/// Specific method to animate MenuPanels.
		/// </summary>
		public IEnumerator AnimateButtons(bool moveUp, bool hideTargetPanel, Transform startPanel, Transform targetPanel, bool playSound = true, System.Action callback = null)
		{
			// Both panels are switched on so the buttons are visible while they travel. Slot i of
			// the start panel is moved into child i of the target panel, so both panels need at
			// least as many children as the start panel has.
			startPanel.gameObject.SetActive(true);
			targetPanel.gameObject.SetActive(true);

			if (!moveUp)
			{
				if (playSound)
				{
					// The move sound plays after a 0.25 s delay, close to the end of the fast
					// first phase of the motion.
					SoundManager.Instance.PlayDelayed(SoundId.ButtonMoveShow, BUTTONS_TRANSITION_RATIO_2);
				}

				// Moving down starts from the last button and moving up from the first. Each start
				// is followed by a pause of at least 0.05 s, so the buttons leave one after
				// another instead of together.
				for (int i = startPanel.childCount - 1; i >= 0; i--)
				{
					StartCoroutine(AnimateButtonMiddleToDirection(true, startPanel.GetChild(i).GetChild(0), targetPanel.GetChild(i)));
					yield return StartCoroutine(FireNextEvent());
				}
			}
			else
			{
				if (playSound)
				{
					SoundManager.Instance.PlayDelayed(SoundId.ButtonMoveHide, BUTTONS_TRANSITION_RATIO_2);
				}

				for (int i = 0; i < startPanel.childCount; i++)
				{
					StartCoroutine(AnimateButtonMiddleToDirection(true, startPanel.GetChild(i).GetChild(0), targetPanel.GetChild(i)));
					yield return StartCoroutine(FireNextEvent());
				}
			}
			// Waits 0.3 s after the last button starts, calls the callback, then waits another 0.3
			// s. At that point the last button has moved for about 0.6 s, which is the full
			// duration of a move.
			yield return new WaitForSeconds(BUTTONS_TRANSITION_TIME * 0.5f);

			if (callback != null)
			{
				callback();
			}

			yield return new WaitForSeconds(BUTTONS_TRANSITION_TIME * 0.5f);
			// The start panel is always hidden at the end; the target panel stays visible only
			// when hideTargetPanel is false.
			startPanel.gameObject.SetActive(false);
			targetPanel.gameObject.SetActive(!hideTargetPanel);
		}

		//--BUTTONS-------------------------------------------------------------
		private IEnumerator AnimateButtonMiddleToDirection(bool bottom, Transform button, Transform destination)
		{
			// Paired with the decrement at the end; CanAnimate and Update read this counter to
			// keep clicks blocked while any button is moving.
			m_objectsAnimatingCount++;
			Vector3 startPosition = button.parent.position;
			// The path starts from the button's parent slot, goes to a point 50 * ScreenRatio.y
			// units above it (below when bottom is false), and then to the destination.
			Vector3 transitionPosition = startPosition + (bottom ? new Vector3(0, 1, 0) : new Vector3(0, -1, 0)) * (50 * DeviceInfo.Instance.ScreenRatio.y);
			Vector3 endPosition = destination.position;

			// 0.15 s for the first phase and 0.45 s for the second, together the 0.6 s
			// BUTTONS_TRANSITION_TIME.
			const float DURATION_FAST = BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_2;
			const float DURATION_SLOW = BUTTONS_TRANSITION_TIME - DURATION_FAST;

			float t = 0;
			float startTime = Time.time;
			float timeValue;
			while (Time.time - startTime <= DURATION_FAST)
			{
				timeValue = (Time.time - startTime) / DURATION_FAST;
				// The square root eases out: the button is fast at first and slows toward the
				// turning point. At half the phase time, sqrt(0.5) gives about 0.71 of the
				// distance.
				t = Mathf.Sqrt(timeValue);
				button.position = Vector3.Lerp(startPosition, transitionPosition, t);
				yield return null;
			}

			startTime = Time.time;
			while (Time.time - startTime <= DURATION_SLOW)
			{
				timeValue = (Time.time - startTime) / DURATION_SLOW;
				// Squaring eases in: the button starts slowly and speeds up toward the
				// destination. At half the phase time it has covered 0.25 of the distance.
				t = Mathf.Pow(timeValue, 2);
				button.position = Vector3.Lerp(transitionPosition, endPosition, t);
				yield return null;
			}

			// The last frame of a loop can stop short of t = 1, so the button is placed exactly on
			// the destination before it is reparented. As first sibling it becomes GetChild(0) of
			// the new slot, which is where a later AnimateButtons call looks for it.
			button.position = endPosition;
			button.SetParent(destination);
			button.SetAsFirstSibling();
			button.localScale = new Vector2(1f, 1f);
			m_objectsAnimatingCount--;
		}

		private IEnumerator AnimateButtonDirectionToMiddle(bool bottom, Transform button, Transform destination)
		{
			// Not started by AnimateButtons. It keeps the same counter contract as
			// AnimateButtonMiddleToDirection, so it would block clicks the same way.
			m_objectsAnimatingCount++;
			Vector3 startPosition = button.parent.position;
			// The button is reparented first, keeping its local layout. Its start position comes
			// from the old parent, and its turning point is measured from the new one.
			button.SetParent(destination, false);
			Vector3 transitionPosition = destination.position + (bottom ? new Vector3(0, 1, 0) : new Vector3(0, -1, 0)) * (50 * DeviceInfo.Instance.ScreenRatio.y);
			Vector3 endPosition = destination.position;

			const float DURATION_SLOW = BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_1;
			const float DURATION_FAST = BUTTONS_TRANSITION_TIME - DURATION_SLOW;

			float t = 0;
			float startTime = Time.time;
			float timeValue;
			while (Time.time - startTime <= DURATION_SLOW)
			{
				timeValue = (Time.time - startTime) / DURATION_SLOW;
				// This curve maps 0 to log10(0.01) + 2 = 0 and 1 to log10(0.1) + 2 = 1, and rises
				// quickly at first: at 0.5 it gives about 0.74.
				t = Mathf.Log10(0.09f * timeValue + 0.01f) + 2;
				button.position = Vector3.Lerp(startPosition, transitionPosition, t);
				yield return null;
			}

			startTime = Time.time;
			while (Time.time - startTime <= DURATION_FAST)
			{
				timeValue = (Time.time - startTime) / DURATION_FAST;
				t = Mathf.Pow(timeValue, 2);
				button.position = Vector3.Lerp(transitionPosition, endPosition, t);
				yield return null;
			}

			button.position = endPosition;
			// Zeroing both offsets makes the RectTransform fill its new parent according to its
			// anchors.
			button.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
			button.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
			m_objectsAnimatingCount--;
		}

		private IEnumerator FireNextEvent()
		{
			// Waits frame by frame until more than 0.05 s has passed. AnimateButtons uses it as
			// the gap between button starts.
			float startTime = Time.time;
			const float TIME = 0.05f;
			while (Time.time - startTime <= TIME)
			{
				yield return null;
			}
		}
		#endregion

		#region SendScreenOpened_Events

		/// <summary>
		/// Static, so callers without a menu instance can report whichever layout currentScreen
		/// last recorded.
		/// </summary>
		public static void SendCurrentScreenOpened(string navigationAction = ScreenTracking.EScreenName.not_applicable)
		{
			ScreenTracker.ScreenOpened(EScreenContext.main_menu, currentScreenTitle, navigationAction, ScreenTracking.EScreenName.not_applicable);
		}

		#endregion
	}
}
