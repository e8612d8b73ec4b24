// Stand-in declarations for the Google Play services types that the interfaces in src/Com name.
// Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R>
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
