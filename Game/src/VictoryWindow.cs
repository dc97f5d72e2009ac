/*
 * Shows the end-of-game results. Init fills in the score breakdown only when the passed GameState
 * is a score attack, and it always wires the buttons. When the final score counter finishes,
 * FinalScoreFinishedAnimating grants achievements and highlights a new best. While score attack is
 * active in GameSettings, Update fast-forwards every counter as long as the screen is touched or
 * the left mouse button is held.
 */
using DG.Tweening;
using Game.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Logic;

public class VictoryWindow : MonoBehaviour
{
    #region Declarations
    [SerializeField] private AnimatedIncreaseCounter baseScoreLabel;
    [SerializeField] private AnimatedIncreaseCounter timeLabel;
    [SerializeField] private AnimatedIncreaseCounter timeBonusLabel;
    [SerializeField] private AnimatedIncreaseCounter cardsBonusLabel;
    [SerializeField] private AnimatedIncreaseCounter finalScoreLabel;
    [SerializeField] private AnimatedIncreaseCounter bestScoreLabel;

    [SerializeField] private GameObject bestScoreSection;

    [SerializeField] private Image finalScoreFrame;
    [SerializeField] private Text finalScoreTitle;
    [SerializeField] private Text bestScoreTitle;

    [SerializeField] private Button nextButton;
    [SerializeField] private Button restartButton;
    [SerializeField] private Button quitButton;

    private int finalScore;
    private int bestScore;
    private const float PUNCH_DURATION = 0.5f;
    private const float PUNCH_POWER = 0.025f;
    #endregion

    #region Init
    /// <summary>
    /// The score display keys off gameState.IsScoreAttack, while InitButtons and Update read
    /// GameSettings.Instance.IsScoreAttack. AddListener appends, so each Init call adds another
    /// handler to every button.
    /// </summary>
    public void Init(GameState gameState, int previousBest)
    {
        if (gameState.IsScoreAttack)
        {
            InitScores(gameState, previousBest);
        }
        InitButtons();
    }

    private void InitScores(GameState gameState, int previousBest)
    {
        int score = gameState.Score;
        int scoreForTime = gameState.GetScoreForTime();
        int scoreForCards = gameState.GetScoreForCardsLeft();

        // Example: a base of 5000, a time bonus of 1200 and a cards bonus of 300 give a final
        // score of 6500.
        finalScore = score + scoreForTime + scoreForCards;
        bestScore = previousBest;

        baseScoreLabel.Animate(score, 1f);
        timeLabel.AnimateTime((int)gameState.TimeInGame, 2f);
        timeBonusLabel.Animate(scoreForTime, 3f);
        cardsBonusLabel.Animate(scoreForCards, 4f);
        // The best-score reactions wait for this counter's completion callback.
        finalScoreLabel.Animate(finalScore, 5f, () => FinalScoreFinishedAnimating());

        if(Common.GameSettings.Instance.IsTutorialFreePlay)
        {
            // Tutorial free play hides the best score; FinalScoreFinishedAnimating also skips
            // every reward there.
            bestScoreSection.SetActive(false);
        }
        else
        {
            bestScoreLabel.SetText(previousBest);
        }
    }

    private void InitButtons()
    {
        // Needs an active scene object named GameMenuController carrying that component, or this
        // line throws.
        var gmc = GameObject.Find("GameMenuController").GetComponent<GameMenuController>();

        restartButton.onClick.AddListener(() => gmc.OnRestartClicked("victory_restart_button"));

        // In free play or outside score attack, quit replaces next; in score attack, quitButton is
        // left as it is.
        if (Common.GameSettings.Instance.IsTutorialFreePlay || !Common.GameSettings.Instance.IsScoreAttack)
        {
            nextButton.gameObject.SetActive(false);
            quitButton.gameObject.SetActive(true);
            string analyticsLabel = Common.GameSettings.Instance.IsTutorialFreePlay ? "return_to_menu_tutorial_victory_button" : "return_to_menu_classic_mode_victory_button";
            quitButton.onClick.AddListener(() => gmc.OnReturnToMainClicked(analyticsLabel));
        }
        else
        {
            // Hides this window right after handing off to the menu controller.
            nextButton.onClick.AddListener(() => { gmc.OnResultsNextClicked(); gameObject.SetActive(false); });
        }
    }

    private void FinalScoreFinishedAnimating()
    {
        // Rewards need a score strictly higher than the previous best. The highscore achievement
        // also needs a nonzero previous best, and the level thresholds are checked independently,
        // so 7200 over a best of 6500 unlocks Highscore, ScoreLvl1 and ScoreLvl2.
        if (!Common.GameSettings.Instance.IsTutorialFreePlay && finalScore > bestScore)
        {
            if(bestScore != 0)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.Highscore);
            }
            if(finalScore >= 6000)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.ScoreLvl1);
            }
            if(finalScore >= 7000)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.ScoreLvl2);
            }
            if(finalScore >= 8000)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.ScoreLvl3);
            }
            finalScoreTitle.color = Color.yellow;
            finalScoreFrame.color = Color.yellow;
            finalScoreTitle.GetComponent<LocalizeText>().Refresh("ResultsNewHighscoreId");
            bestScoreTitle.GetComponent<LocalizeText>().Refresh("ResultsPreviousBestId");
            finalScoreTitle.transform.parent.DOPunchScale(new Vector3(PUNCH_POWER, PUNCH_POWER, 0), PUNCH_DURATION);
            Common.Sound.SoundManager.Instance.PlaySound(Common.Sound.SoundId.Victory);
        }
    }

    public void Update()
    {
        if (!Common.GameSettings.Instance.IsScoreAttack)
        {
            return;
        }

        // Skips on every frame the input is held, including bestScoreLabel, which was only given
        // SetText.
        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            // Skip animations on click / touch
            baseScoreLabel.Skip();
            timeLabel.Skip();
            timeBonusLabel.Skip();
            cardsBonusLabel.Skip();
            finalScoreLabel.Skip();
            bestScoreLabel.Skip();
        }
    }
    #endregion
}
