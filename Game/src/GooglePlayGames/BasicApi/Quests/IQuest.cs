namespace GooglePlayGames.BasicApi.Quests
{
  using UnityEngine;

  /// <summary>
  /// Represents the possible states of a milestone of a quest. These state are ordered in the
  /// order they appear in user flows.
  /// </summary>
  public enum MilestoneState
  {
    /// <summary>
    /// Numbered from 1, so the default 0 names no state; Claimed, at 4, is the highest.
    /// </summary>
    NotStarted = 1,
    NotCompleted = 2,
    CompletedNotClaimed = 3,
    Claimed = 4,
  };

  /// <summary>
  /// Represents the status of an operation to accept a quest.
  /// </summary>
  public enum QuestAcceptStatus
  {
    /// <summary>
    /// Codes 0 to 4 match QuestClaimMilestoneStatus; only 5 and 6 differ.
    /// </summary>
    Success = 0,
    BadInput = 1,
    InternalError = 2,
    NotAuthorized = 3,
    Timeout = 4,
    QuestNoLongerAvailable = 5,
    QuestNotStarted = 6
  }

  /// <summary>
  /// Represents the status of an operation to claim a quest milestone.
  /// </summary>
  public enum QuestClaimMilestoneStatus
  {
    Success = 0,
    BadInput = 1,
    InternalError = 2,
    NotAuthorized = 3,
    Timeout = 4,
    MilestoneAlreadyClaimed = 5,
    MilestoneClaimFailed = 6,
  }

  /// <summary>
  /// Represents the possible states of a quest. These states are ordered in the order they appear
  /// in user flows.
  /// </summary>
  public enum QuestState
  {
    /// <summary>
    /// Expired and Failed come after Completed, so a higher value does not mean more progress.
    /// </summary>
    Upcoming = 1,
    Open = 2,
    Accepted = 3,
    Completed = 4,
    Expired = 5,
    Failed = 6,
  };
}
