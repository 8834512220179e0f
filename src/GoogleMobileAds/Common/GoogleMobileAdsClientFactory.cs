using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Loads ads and reports success or failure only through its two events.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Occurs when loading a ad has failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when loading a Custom Native Template ad has succeeded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// Reads the assets of a loaded custom template ad by key, and forwards clicks and impressions.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }

    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        // Sets the camount of applicaiton volume used.
        void SetApplicationVolume(float volume);

        // Sets whether or not the application is muted.
        void SetApplicationMuted(bool muted);

        // iOS only. Sets whether the app should be paused when an Ad is presented fullscreen.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
