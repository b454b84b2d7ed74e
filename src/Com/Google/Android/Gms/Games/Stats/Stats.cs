/*
 * Declares one call that takes a GoogleApiClient and a flag, and returns a PendingResult wrapping
 * the loaded player-stats result.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Games.Stats {
    public interface Stats {

        PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
