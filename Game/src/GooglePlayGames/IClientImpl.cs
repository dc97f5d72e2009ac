/*
 * Declares internal hooks a client implementation supplies: build a platform configuration from
 * client settings, create a token client, load player stats through a native client pointer with a
 * callback, and set popup gravity, plus a progress-report delegate.
 */
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;
using System;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.Native;

namespace GooglePlayGames
{
	internal interface IClientImpl {
		Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
		TokenClient CreateTokenClient(bool reset);
		void GetPlayerStats(IntPtr apiClientPtr,Action<CommonStatusCodes, PlayerStats> callback);
		void SetGravityForPopups(IntPtr apiClient,Gravity gravity);
	}

	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
