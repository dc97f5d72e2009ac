/*
 * Shows one leaderboard row, with rank, shortened name, score and avatar, either for another
 * player or as the local player's highlighted row. For another player's row, the top three ranks
 * get special borders. The own row takes its name and avatar from the local account record.
 * Avatars are loaded only by LoadAvatar, which the controller calls for rows near the view and
 * which runs at once for the own row.
 */
using RentaBex.Common.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardsItem : MonoBehaviour
{
  [SerializeField] public Text rank;
	[SerializeField] private Text playerName;
  [SerializeField] private Text gamesPlayed;
  [SerializeField] private Text score;

  [SerializeField] private Image avatar;
  private string avatarUrl;

  [SerializeField] private GameObject highlight;

  [SerializeField] private Image baseBorder;
  [SerializeField] private GameObject Place1Border;
  [SerializeField] private GameObject Place2Border;
  [SerializeField] private GameObject Place3Border;
  
  public void Refresh(ApiResponseUser userScore, bool own = false)
  {
    if (own)
    {
      // When there is no own score, the account name is shown without a rank. If there is also no
      // user record, the row is left unchanged.
      if (userScore == null)
      {
        if (PlayRealAPIManager.Instance.User != null)
          RefreshNoScore(PlayRealAPIManager.Instance.User.avatar, PlayRealAPIManager.Instance.User.login_name);
        return;
      }
        // The server name and avatar are overwritten with the local account's own values.
        if (PlayRealAPIManager.Instance.User != null)
        {
          userScore.name = PlayRealAPIManager.Instance.User.login_name;
          userScore.avatar = PlayRealAPIManager.Instance.User.avatar;
        }
    }
    else
    {
      // Rank 4 and above use the base border; ranks 1 to 3 each enable exactly one special border.
      baseBorder.enabled = userScore.rank > 3;
      Place1Border.SetActive(userScore.rank == 1);
      Place2Border.SetActive(userScore.rank == 2);
      Place3Border.SetActive(userScore.rank == 3);
    }
    if(userScore != null) Refresh(userScore.rank, userScore.avatar, userScore.name, userScore.context,userScore.score, own);
  }

  private void Refresh(long rank, string avatarUrl, string playerName, string gamesPlayed, long score, bool own = false)
  {
    this.rank.text = rank.ToString();
    // Names are passed through ShortenText with a limit of 16.
    this.playerName.text = ShortenText.Shorten(playerName, 16);
    this.score.text = score.ToString();
    this.avatarUrl = avatarUrl;
    highlight.SetActive(own);
    if (own) LoadAvatar();
  }

  /// <summary>
  /// This sets the rank to "-" and does not load the avatar.
  /// </summary>
  public void RefreshNoScore(string avatarUrl, string playerName, int score = 0)
  {
    rank.text = "-";
    this.playerName.text = ShortenText.Shorten(playerName, 16);
    this.score.text = score.ToString();
    this.avatarUrl = avatarUrl;
    highlight.SetActive(true);
  }
  
  public void LoadAvatar()
  {
    DynamicAvatarLoader.LoadPlayerAvatar(this, avatarUrl, avatar);
  }
}
