/*
 * Contract for app-wide ad settings: initialization with an app ID, volume and mute control, and
 * whether the iOS app pauses in background.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    public interface IMobileAdsClient
    {
        void Initialize(string appId);
        void SetApplicationVolume(float volume);
        void SetApplicationMuted(bool muted);
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
