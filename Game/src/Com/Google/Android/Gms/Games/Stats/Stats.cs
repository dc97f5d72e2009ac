/*
 * Declares a stats interface whose single method loads player stats through a GoogleApiClient and
 * returns a PendingResult for that load.
 */
using GooglePlayGames;
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;


namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats {
		
		
		
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1,bool arg_bool_2);
		
		}
}
