// Stand-in for the Google Play services wrappers (Com.Google.Android.Gms) shipped inside the Google
// Play Games plugin: the types that the wrapper files copied into the game (Game/src/Com)
// name. Nothing in the game calls them, so they are empty.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
