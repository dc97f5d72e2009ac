/*
 * Declares a Result for a player-stats load that carries a Status and also exposes the PlayerStats
 * obtained.
 */
using GooglePlayGames;
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;


namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult  : Com.Google.Android.Gms.Common.Api.Result {
		
		
		
		PlayerStats getPlayerStats();	
		
		}
}
