using EasyMobile;
using UnityEngine;

/// <summary>The game's interstitial ads, over the ad service: an ad is asked for when none is loaded.</summary>
public class ShowInterstitialScript : MonoBehaviour
{
    public static ShowInterstitialScript instance;

    private void Awake()
    {
        instance = this;
    }

    public void loadInterstitial()
    {
        if (!Advertising.IsInterstitialAdReady())
        {
            Advertising.LoadInterstitialAd();
        }
    }
}
