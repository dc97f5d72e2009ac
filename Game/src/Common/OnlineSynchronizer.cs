/*
 * Reconciles game statistics (wins, games played, stat resets) between local UserStatistics and
 * the online save. SyncOnlineData fetches the online copy and then calls OnlineDataRetreived. That
 * method builds a local snapshot and asks CompareAndGetNewer which copy is newer. It then writes
 * that copy over whichever side was not chosen, locally through UserStatistics or online through
 * APISetGameData. When the user is not authenticated, nothing is fetched and the callback is not
 * invoked.
 */
using UnityEngine;
using RentaBex.Common.Plugin.Domain;
using System.Collections.Generic;
using System;


namespace Common
{
    public static class OnlineSynchronizer
    {
        public static void SyncOnlineData(Action callback = null)
        {
            if (!PlayRealAPIManager.Instance.Authenticated)
                return;

            PlayRealAPIManager.Instance.APIGetGameData((OnlineSaveData onlineData) =>
            {
                OnlineDataRetreived(onlineData);
                // The callback runs after reconciliation, including when the online data was null
                // and nothing was written.
                callback.SafeInvoke();
            });
        }

        public static void OnlineDataRetreived(OnlineSaveData onlineData)
        {
            if (onlineData == null)
            {
                // With no online data, both sides are left untouched.
                Debug.LogError("Couldn't get online game data");
                return;
            }

            OnlineSaveData localData    = GetLocalSaveData();
            OnlineSaveData newerData    = localData.CompareAndGetNewer(onlineData);

            // If the local snapshot is newer, only the online side is written; if the online copy
            // is newer, only local statistics are written.
            if (localData != newerData) UpdateLocalData(newerData);
            if (onlineData != newerData) UpdateOnlineData(newerData);
        }

        private static OnlineSaveData GetLocalSaveData()
        {
            return new OnlineSaveData()
            {
                gamesWon = UserStatistics.GetTotalGameWon(),
                gamesTotal = UserStatistics.GetTotalGamePlayed(),
                statResets = UserStatistics.GetStatResets()
            };
        }

        private static void UpdateLocalData(OnlineSaveData data)
        {
            UserStatistics.SetTotalGameWon(data.gamesWon);
            UserStatistics.SetTotalGamePlayed(data.gamesTotal);
            UserStatistics.SetStatResets(data.statResets);
        }

        private static void UpdateOnlineData(OnlineSaveData data)
        {
            // Values are sent as strings under keys that match the OnlineSaveData field names.
            List<KeyValuePair<string, string>> toSend = new List<KeyValuePair<string, string>>();

            toSend.Add(new KeyValuePair<string, string>("gamesWon", data.gamesWon.ToString()));
            toSend.Add(new KeyValuePair<string, string>("gamesTotal", data.gamesTotal.ToString()));
            toSend.Add(new KeyValuePair<string, string>("statResets", data.statResets.ToString()));

            PlayRealAPIManager.Instance.APISetGameData(toSend);
        }
    }


}
