/*
 * Shows a paged, scrollable leaderboard in one of four modes, by games won or best score and
 * all-time or weekly, plus a highlighted row with the local player's own standing. Init picks the
 * starting mode, and InitMode resets paging and clears rows. Refresh then requests a page and the
 * player's score from the online API while the player is authenticated, and otherwise shows
 * locally stored statistics. Pages arrive through the LeaderboardScoresRetrievedEvent handler
 * UpdateScores, which keeps at most two pages of rows. Scrolling past a threshold shifts
 * pagingOffset and requests the adjacent page. The waiting flags block overlapping requests and
 * tell UpdateScores where to put the new rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.Common.Plugin.Domain;
using Common;
using Common.MultiResolution;
using Common.Utils;
using DG.Tweening;
using Localization;
using ResourceManagement;
using ScreenTracking;
using ScreenTracking.Actions;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardsController : MonoBehaviour {
  /// <summary>
  /// Values match the order of the dropdown options built in SetModeDropdownIds, because
  /// ModeDropdown.value is cast directly to and from this enum.
  /// </summary>
  public enum LeaderboardMode
  {
    WinsEver = 0,
    WinsWeek = 1,
    BestScoreEver = 2,
    BestScoreWeek = 3
  }

  [SerializeField]
  private GameObject Blocker;
  [SerializeField]
  private GameObject NotLoggedInPanel;
  [SerializeField]
  private GameObject LoggedInPanel;
  [SerializeField]
  private GameObject BottomIconsParent;
  [SerializeField]
  private GameObject RestartButton;
  [SerializeField]
  private GameObject QuitButton;

  [SerializeField]
  private Transform ScoresParent;
  [SerializeField]
  private LeaderboardsItem PlayerScore;

  [SerializeField]
  private Dropdown ModeDropdown;
  [SerializeField]
  private Scrollbar scrollbar;
  [SerializeField]
  private ScrollRect scrollRect;
  
  /// <summary>
  /// Offset of the most recently requested page. After scrolling down it names the lower of the two
  /// loaded pages, and after scrolling up the upper one.
  /// </summary>
  private long pagingOffset = 0;
  /// <summary>
  /// A scrollbar value near 1 means the list is at its top. Above this threshold the previous page
  /// is loaded, and below the lower threshold the next one.
  /// </summary>
  private const float SCROLLBAR_UPPER_THRESHOLD = 0.9f;
  private const float SCROLLBAR_LOWER_THRESHOLD = 0.1f;

  private bool waitingForNextBatch;
  private bool waitingForPreviousBatch;
  /// <summary>
  /// These flags record the direction of the last completed load. A reversal then moves two pages,
  /// because the two loaded pages straddle pagingOffset.
  /// </summary>
  private bool previouslyScrolledDown;
  private bool previouslyScrolledUp;
  private bool tabSwitched;
  
  private int numberOfVisibleEntries = 5;
  /// <summary>
  /// callsUsed counts requests and also the event subscribe and unsubscribe steps in OnEnable and
  /// OnDisable; once it reaches this limit those steps are skipped.
  /// </summary>
  private const int MAX_API_CALLS_PER_SESSION = 400;
  private long totalScores = 0;
  
  private int pagingLimit = 100;
  private int callsUsed = 0;

  private LeaderboardMode CurrentMode = LeaderboardMode.WinsWeek;
  private bool inGame;

  private void Start()
  {
    this.transform.localScale = MultiResolutionConstants.GenericPanelScale;
  }

  public void Init(bool ingame = false)
  {
    inGame = ingame;
    gameObject.SetActive(true);
    SetModeDropdownIds();
    InitMode(inGame ? LeaderboardMode.BestScoreEver : LeaderboardMode.WinsEver);
  }

  public void InitMode(LeaderboardMode mode)
  {
    CurrentMode = mode;
    // Setting the value fires onValueChanged. CurrentMode is already updated, so
    // OnModeDropdownValueChanged ignores it.
    ModeDropdown.value = (int)CurrentMode;
    pagingOffset = 0;
    ClearAll();
    ShowBottomIcons(inGame);
    ShowBlocker(inGame);
    // The in-game layout fits one row fewer; the value feeds the avatar range and the scroll
    // shift.
    numberOfVisibleEntries = inGame ? 4 : 5;
    Refresh();
  }

  private void SetModeDropdownIds()
  {
    ModeDropdown.ClearOptions();
    ModeDropdown.AddOptions(new List<string>
    {
          string.Format("{0} - {1}",LocalizationManager.Instance.GetString("LeaderboardGamesWonId"), LocalizationManager.Instance.GetString("LeaderboardAllTime")),
          string.Format("{0} - {1}",LocalizationManager.Instance.GetString("LeaderboardGamesWonId"), LocalizationManager.Instance.GetString("LeaderboardWeekly")),
          string.Format("{0} - {1}",LocalizationManager.Instance.GetString("LeaderboardScoreAttackId"),LocalizationManager.Instance.GetString("LeaderboardAllTime")),
          string.Format("{0} - {1}",LocalizationManager.Instance.GetString("LeaderboardScoreAttackId"),LocalizationManager.Instance.GetString("LeaderboardWeekly"))
    });

    // Init may run repeatedly, and clearing first keeps a single handler.
    ModeDropdown.onValueChanged.RemoveAllListeners();
    ModeDropdown.onValueChanged.AddListener(OnModeDropdownValueChanged);
  }

  public void OnModeDropdownValueChanged(int value)
  {
    if (value != (int)CurrentMode)
      InitMode((LeaderboardMode) value);
  }

  public void Refresh()
  {
    SetLogged(PlayRealAPIManager.Instance.Authenticated);

    if (PlayRealAPIManager.Instance.Authenticated) RefreshLeaderboard();
    RefreshCurrentPlayer();
  }

  private void RefreshLeaderboard()
  {
    // Postfix increment: the check uses the old count, and the counter still grows when the
    // request is skipped.
    if (callsUsed++ >= MAX_API_CALLS_PER_SESSION) return;
    PlayRealAPIManager.Instance.API.GetScoresFromLeaderboard(PlayRealAPIManager.Instance.AuthenticationTokens.access_token,
      GetLeaderboardId(), GetLeaderboardPeriod(), pagingOffset, pagingLimit);
  }

  private string GetLeaderboardId()
  {
    return (CurrentMode == LeaderboardMode.BestScoreEver || CurrentMode == LeaderboardMode.BestScoreWeek) ? "global" : "won-games";
  }

  private string GetLeaderboardPeriod()
  {
    return (CurrentMode == LeaderboardMode.BestScoreEver || CurrentMode == LeaderboardMode.WinsEver) ? "ever": "week";
  }

  private int GetOfflineScore()
  {
    return (CurrentMode == LeaderboardMode.BestScoreEver || CurrentMode == LeaderboardMode.BestScoreWeek) ? UserStatistics.GetBestScore() : UserStatistics.GetTotalGameWon();
  }

  private void RefreshCurrentPlayer()
  {
    // If the player is not signed in, has no user record or is over the limit, the own row shows
    // "-" with the locally stored statistic.
    if (PlayRealAPIManager.Instance.Authenticated && PlayRealAPIManager.Instance.User != null && callsUsed++ < MAX_API_CALLS_PER_SESSION)
      {
        PlayRealAPIManager.Instance.API.GetUserScoreFromLeaderboard(
          PlayRealAPIManager.Instance.AuthenticationTokens.access_token,
          PlayRealAPIManager.Instance.User.user_id, GetLeaderboardId(), GetLeaderboardPeriod(),
          user => { PlayerScore.Refresh(user, true); });
      }
      else
      {
        PlayerScore.RefreshNoScore(string.Empty, "-", GetOfflineScore());
      }
  }

  void OnEnable()
  {
    if (PlayRealAPIManager.Instance == null) return;
    // After a login started in OnSignInClicked completes, this callback reloads the board.
    PlayRealAPIManager.Instance.OnAccountDetailsCallback += OnPlayrealAuthenticated;
    if (callsUsed++ < MAX_API_CALLS_PER_SESSION) PlayRealAPIManager.Instance.API.LeaderboardScoresRetrievedEvent += UpdateScores;
  }

  private void OnDisable()
  {
    if (PlayRealAPIManager.Instance == null) return;
    PlayRealAPIManager.Instance.OnAccountDetailsCallback -= OnPlayrealAuthenticated;
    if (callsUsed++ < MAX_API_CALLS_PER_SESSION) PlayRealAPIManager.Instance.API.LeaderboardScoresRetrievedEvent -= UpdateScores;
  }

  private void SetLogged(bool value)
  {
    LoggedInPanel.SetActive(value);
    NotLoggedInPanel.SetActive(!value);
  }

  private void ShowBottomIcons(bool value)
  {
    BottomIconsParent.SetActive(value);
    RestartButton.SetActive(value);
    QuitButton.SetActive(value);
  }

  private void ShowBlocker(bool value)
  {
    Blocker.SetActive(value);
  }

  public void AddRestartListener(Action listener)
  {
    // Each call adds one more listener, and none are removed here.
    RestartButton.GetComponent<Button>().onClick.AddListener(
      () =>
      {
        listener();
      }
    );
  }

  public void AddQuitListener(Action listener)
  {
    QuitButton.GetComponent<Button>().onClick.AddListener(
      () =>
      {
        listener();
      }
    );
  }

  public void OnSignInClicked() {
    if (PlayRealAPIManager.Instance == null) return;
    if(PlayRealAPIManager.Instance.Authenticated) {
        Refresh();
    } else {
      // Records the screen and login method before login starts; the result returns through
      // OnAccountDetailsCallback.
      ScreenTracker.ScreenOpened(EScreenContext.account_flow, EScreenTitle.account_welcome, "leaderboards_sign_in", "not_applicable");
      AmplitudeOnirim.CurrentLoginMethod = AmplitudeOnirim.ELoginMethod.LEADERBOARD;
      PlayRealAPIManager.Instance.Login();      
    }
  }

  public void OnPlayrealAuthenticated(ApiResponseUser user = null) {
    Refresh();
  }

  public void UpdateScores(ApiResponseUser[] scores, long totalScores) {
    // With exactly one page loaded, Clear removes nothing, so the new page is only added and no
    // scroll shift is needed.
    bool previouslyFull = ScoresParent.childCount == pagingLimit;
    bool wasTabSwitched = tabSwitched;

    tabSwitched = false;

    Clear();
    this.totalScores = totalScores;
    // Reversing and then putting each row first places the earlier page above the existing rows in
    // ascending rank order.
    if (waitingForPreviousBatch)
      Array.Reverse(scores);

    for (int i = 0; i < scores.Length; i++)
    {
      GameObject scoreItem = Instantiate(ResourcesManager.Instance.GetPrefabByName("LeaderboardScore"));
      scoreItem.transform.SetParent(ScoresParent);
      if (waitingForPreviousBatch)
        scoreItem.transform.SetAsFirstSibling();
      scoreItem.transform.localScale = Vector3.one;
      scoreItem.GetComponent<LeaderboardsItem>().Refresh(scores[i]);
    }
    // When a page was removed, the scrollbar is shifted so the rows in view stay roughly in place.
    if (!previouslyFull && !wasTabSwitched)
      UpdateScrollValue();
    previouslyScrolledDown = waitingForNextBatch;
    previouslyScrolledUp = waitingForPreviousBatch;

    waitingForNextBatch = false;
    waitingForPreviousBatch = false;

    LoadAvatarsForVisible();
  }

  private void UpdateScrollValue()
  {
    if (waitingForNextBatch)
      scrollbar.value += (.5f + .25f * numberOfVisibleEntries / pagingLimit);
    else if (waitingForPreviousBatch)
      scrollbar.value -= (.5f + .25f * numberOfVisibleEntries / pagingLimit);
  }

  private void ClearAll()
  {
    foreach (Transform child in ScoresParent)
    {
      Destroy(child.gameObject);
    }
  }

  public void Clear()
  {
    // Nothing is removed on a first page loaded without scrolling up, or when only one page is
    // held (for example 100 rows with a limit of 100).
    if (pagingOffset == 0 && !waitingForPreviousBatch || ScoresParent.childCount == pagingLimit) return;

    int start = 0;
    // A next batch removes the top page (children 0 to 99). A previous batch removes the bottom
    // page (children 100 to 199).
    if (!waitingForNextBatch) start = pagingLimit;

    for (int i = start;  i < start + pagingLimit && i < ScoresParent.childCount; i++)
    {
      Destroy(ScoresParent.GetChild(i).gameObject);
    }
  }

  private void LoadAvatarsForVisible()
  {
    // The scrollbar value is mapped to the first visible index. For example, with value 0.5, 200
    // rows and 5 visible: 0.5 * 195 gives 97, decremented to 96, so the loop loads rows 95 through
    // 102.
    int first = (int)((1 - scrollbar.value) * (ScoresParent.childCount - numberOfVisibleEntries));
    if (first > 0) first--;

    for (int i = Math.Max(first - 1, 0); i < Math.Min(first + numberOfVisibleEntries + 2, ScoresParent.childCount);i++)
    {
      ScoresParent.GetChild(i).GetComponent<LeaderboardsItem>().LoadAvatar();
    }
  }

  public void OnScrollbarValueChanged()
  {
    LoadAvatarsForVisible();
    LoadNextIfNeeded();
  }

  private void LoadNextIfNeeded()
  {
    // Before any rows exist the scrollbar value means nothing, so no page is requested.
    if (ScoresParent.childCount == 0) return;
    if (scrollbar.value < SCROLLBAR_LOWER_THRESHOLD)
    {
      LoadNextBatch();
    }
    else if (scrollbar.value > SCROLLBAR_UPPER_THRESHOLD)
    {
      LoadPreviousBatch();
    }
  }

  private void LoadNextBatch()
  {
    if (waitingForNextBatch || waitingForPreviousBatch) return;
    // This stops at the last page. With 250 scores and a limit of 100, offset 100 moves to 200,
    // after which 200 >= 150 blocks further loads.
    if (pagingOffset >= totalScores - pagingLimit) return;

    pagingOffset += pagingLimit;
    // After an upward load the offset names the top page of the two, so moving down must skip the
    // page already shown below it.
    if (previouslyScrolledUp) pagingOffset += pagingLimit;
    waitingForNextBatch = true;
    RefreshLeaderboard();
  }
  
  private void LoadPreviousBatch()
  {
    // After a downward load with offset 100, pages 0 and 1 are both present, so there is nothing
    // above to fetch.
    if (pagingOffset == 0 || previouslyScrolledDown && pagingOffset <= pagingLimit) return;

    if (waitingForNextBatch || waitingForPreviousBatch) return;
    pagingOffset -= pagingLimit;
    if (previouslyScrolledDown) pagingOffset -= pagingLimit;
    // For example, offset 100 after a downward load would become -100, and it is clamped to the
    // first page.
    if (pagingOffset < 0 ) pagingOffset = 0;
    waitingForPreviousBatch = true;
    RefreshLeaderboard();

  }
}
