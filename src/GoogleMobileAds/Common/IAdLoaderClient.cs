/*
 * Contract for an ad loader: LoadAd takes an AdRequest, and outcomes are reported through a
 * failure event and a custom-native-template-loaded event.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }
}
