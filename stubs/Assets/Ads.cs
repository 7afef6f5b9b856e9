// Stand-in for the ad SDK: the GoogleMobileAds.Api types that src/GoogleMobileAds names, and
// AdsManager, the ad network's stand-in. No network: requests and shows are written to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

public static class AdsManager
{
    private static bool interstitialReady;

    /// <summary>Requests an interstitial to show later.</summary>
    public static void InitializeAdmobInterstitialMethod()
    {
        interstitialReady = true;
        Debug.Log("Ads: interstitial requested");
    }

    /// <summary>Shows the requested interstitial, once; without one nothing shows.</summary>
    public static void ShowAdmobInterstitialMethod()
    {
        Debug.Log(interstitialReady ? "Ads: interstitial shown" : "Ads: no interstitial ready");
        interstitialReady = false;
    }
}
