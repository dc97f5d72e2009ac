/*
 * Fills and refreshes the statistics panel and runs its reset confirmation. Start reads
 * StatisticsManager.Instance.Statistics once, so UpdateStatistics must already have run, and it
 * names each title object after its key. RefreshValuesInStatsPanel later reads those names to
 * re-read values from UserStatistics, both after an online sync and after a confirmed reset. The
 * reset window is shown and hidden through the main menu controller, and m_isAnimating keeps
 * clicks from overlapping those animations.
 */
using Common;
using Common.Menu;
using Common.MultiResolution;
using Localization;
using MainMenu;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StatisticsController : MonoBehaviour
{

    [SerializeField]
    public Transform m_statisticsPanel;
    [SerializeField]
    public MainMenuController m_mainMenuController;

    private Transform m_confirmationWindow;

    /// <summary>
    /// True while ShowResetStatisticsWindow runs; reset clicks and confirmation answers that arrive
    /// then are ignored.
    /// </summary>
    private bool m_isAnimating;

    // Use this for initialization
    void Start()
    {

        FillStatisticsPanel();
        m_statisticsPanel.localScale = MultiResolutionConstants.GenericPanelScale;
        m_statisticsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        m_statisticsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);

    }

    /// <summary>
    /// Only OnResetStatisticsClick assigns the window, so this stays true after the window closes
    /// unless Unity destroys it, because a destroyed Transform compares equal to null.
    /// </summary>
    public bool IsResetStatsWindowOpen()
    {
        return (m_confirmationWindow == null) ? false : true;
    }

    public void SetMainMenuController(MainMenuController mmc)
    {
        m_mainMenuController = mmc;
    }

    void FillStatisticsPanel()
    {

        for (int i = 0; i < Statistics.StatisticsManager.STAT_ELEMENT_COUNT; i++)
        {

            // Relies on the panel layout: row i is the i-th child of StatisticsGroup under the
            // panel's first child, and has a Cell holding Value and Word.
            var statContainer = m_statisticsPanel.GetChild(0).Find("StatisticsGroup").GetChild(i);
            var statTitle = statContainer.GetChild(0);
            var statValue = statContainer.Find("Cell").Find("Value");
            var statWord = statContainer.Find("Cell").Find("Word");

            LocalizeText titleText = statTitle.gameObject.AddComponent<LocalizeText>();
            titleText.LocalizationKey = Statistics.StatisticsManager.Instance.Statistics[i].Title;
            // RefreshValuesInStatsPanel reads this object name back, e.g. "TotalPlayedId".
            titleText.gameObject.name = Statistics.StatisticsManager.Instance.Statistics[i].Title;
            titleText.Refresh();

            statValue.GetComponent<Text>().text = Statistics.StatisticsManager.Instance.Statistics[i].Value;

            LocalizeText wordText = statWord.gameObject.AddComponent<LocalizeText>();
            wordText.LocalizationKey = Statistics.StatisticsManager.Instance.Statistics[i].ExtraWord;
            wordText.Refresh();
        }
    }


    public void OnStatisticOpened()
    {

        OnlineSynchronizer.SyncOnlineData(RefreshValuesInStatsPanel);

    }

    public void OnResetStatisticsClick()
    {

        if (!m_isAnimating)
        {
            m_mainMenuController.CreateDarkBackground();

            m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_statisticsPanel.parent, LocalizationManager.Instance.GetString("ResetStatisticsConfirmationId"), OnResetStatisticsChoice);
            StartCoroutine(ShowResetStatisticsWindow(true));



        }
    }

    /// <summary>
    /// Either answer hides the window, but the statistics are reset only when confirmReset is true.
    /// </summary>
    void OnResetStatisticsChoice(bool confirmReset)
    {

        if (!m_isAnimating)
        {
            if (confirmReset)
            {
                UserStatistics.ResetStatistics();
                RefreshValuesInStatsPanel();
            }
            StartCoroutine(ShowResetStatisticsWindow(false));

        }

    }

    private IEnumerator ShowResetStatisticsWindow(bool show)
    {
        m_isAnimating = true;

        // The dark background animates alongside the window; only the window animation is awaited
        // before the flag clears.
        StartCoroutine(m_mainMenuController.ShowDarkBackground(show));

        yield return StartCoroutine(m_mainMenuController.ShowWindow(show, m_confirmationWindow));

        m_isAnimating = false;
    }

    private void RefreshValuesInStatsPanel()
    {

        foreach (Transform element in m_statisticsPanel.GetChild(0).Find("StatisticsGroup"))
        {
            string statName = element.GetChild(0).name;
            string statValue = string.Empty;
            // Dropping the last two characters turns "TotalPlayedId" into "TotalPlayed"; an
            // unmatched name writes an empty value, and a name shorter than two characters makes
            // Remove throw.
            switch (statName.Remove(statName.Length - 2))
            {
                case "TotalPlayed":
                    statValue = UserStatistics.GetTotalGamePlayed().ToString();
                    break;
                case "TotalWon":
                    statValue = UserStatistics.GetTotalGameWon().ToString();
                    break;
                case "WinningRatio":
                    statValue = UserStatistics.GetWinningPercentage().ToString("n1");
                    break;
                default:
                    break;
            }

            // Must reach the same Value text that FillStatisticsPanel found through Cell, so Cell
            // has to be the second child of the row and Value its first child.
            element.GetChild(1).GetChild(0).GetComponent<Text>().text = statValue;
        }
    }

}
