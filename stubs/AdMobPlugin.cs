// Stand-in for the ad service's plugin: no ads are fetched or shown; it keeps whether the banner
// shows, across levels as the device's banner would, and prints each change.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
    public enum AdSize { AdaptiveBanner }

    public static event Action InterstitialLoaded;
    public static bool bannerShown;

    public void CreateBanner(string adUnitId, AdSize size, bool isTop, string interstitialId, bool isTesting)
    {
        Console.WriteLine("banner made for " + adUnitId);
    }

    public void RequestAd()
    {
    }

    public void ShowBanner()
    {
        SetBanner(true);
    }

    public void HideBanner()
    {
        SetBanner(false);
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("interstitial shown");
    }

    void SetBanner(bool shown)
    {
        if (shown == bannerShown) return;
        bannerShown = shown;
        Console.WriteLine(shown ? "banner shown" : "banner hidden");
    }
}
