/*
 * A Result that also carries the loaded PlayerStats, read through getPlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats {
    public interface Stats_LoadPlayerStatsResult: Result {

        PlayerStats getPlayerStats();
    }
}
