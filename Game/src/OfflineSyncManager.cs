/*
 * Publishes scores and wins stored while offline once the user authenticates. Two handlers are
 * used: one for PlayRealAPIManager's OnAuthenticatedCallback and one for AchievementsManager's
 * OnAuthenticated. Init subscribes them only for the first instance, and both managers' instances
 * must exist when it runs. OnDestroy removes the handlers only when the destroyed object is that
 * registered instance.
 */
using RentaBex.Common.Plugin.Domain;
using UnityEngine;
using System;
using Common;

public class OfflineSyncManager : MonoBehaviour
{
    public static OfflineSyncManager Instance;

    private void OnDestroy()
    {
        if (Instance == this && PlayRealAPIManager.Instance != null)
        {
            PlayRealAPIManager.Instance.OnAuthenticatedCallback -= SynchronizeOfflineData;
            AchievementsManager.Instance.OnAuthenticated -= SynchronizeOfflineDataNative;
        }
    }

    /// <summary>
    /// Patch to publish offline
    /// </summary>
    public void Init()
    {
        if (Instance == null)
        {
            Instance = this;
            PlayRealAPIManager.Instance.OnAuthenticatedCallback += SynchronizeOfflineData;
            AchievementsManager.Instance.OnAuthenticated += SynchronizeOfflineDataNative;
        }
    }

    public void SynchronizeOfflineData()
    {
        Debug.Log("publish offline");

        if (!UserStatistics.IsBestScorePublished())
        {
            // The best score is sent only while UserStatistics reports it unpublished, once with
            // the final argument true and once with it false.
            PlayRealAPIManager.Instance.PublishScore("global", UserStatistics.GetBestScore(), UserStatistics.GetBestScoreContextString(), true);
            PlayRealAPIManager.Instance.PublishScore("global", UserStatistics.GetBestScore(), UserStatistics.GetBestScoreContextString(), false);
        }

        // The check needs a strictly positive tick difference. A last win dated exactly at the
        // start of the week keeps the weekly count, while one a day earlier clears it.
        DateTime lastScoreInsertionDate = UserStatistics.GetLastWinToPublishDate();
        // A last win before this week's start resets the weekly count before anything is published.
        if ((UserStatistics.GetStartOfWeek() - lastScoreInsertionDate).Ticks > 0)
        {
            UserStatistics.SetWeeklyWinsToPublish(0);
        }

        // This call is made on every authentication with the total and weekly pending win counts,
        // even when they are zero.
        PlayRealAPIManager.Instance.IncrementScore("won-games", UserStatistics.GetWinsToPublish(), UserStatistics.GetWeeklyWinsToPublish());
    }

    public void SynchronizeOfflineDataNative()
    {
        if (!UserStatistics.IsBestScorePublishedNative())
        {
            // The native best score is sent only while UserStatistics reports it unpublished
            // natively.
            AchievementsManager.Instance.PublishScore(UserStatistics.GetBestScore(), "YOUR_BEST_SCORE_LEADERBOARD_ID");
        }

        // Unlike the call above, the native increment is skipped when there are no pending native
        // wins.
        if (UserStatistics.GetWinsToPublishNative() > 0)
        {
            AchievementsManager.Instance.IncrementScore(UserStatistics.GetWinsToPublishNative(), "YOUR_WON_GAMES_LEADERBOARD_ID");
        }
    }
}
