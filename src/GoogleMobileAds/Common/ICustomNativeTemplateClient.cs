/*
 * Reads a custom native template ad's assets by key (text, raw image bytes, available asset names)
 * and reports clicks and impressions on it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
