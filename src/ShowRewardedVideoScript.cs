using EasyMobile;
using UnityEngine;

/// <summary>
/// The game's rewarded videos, over the ad service: when a shown video completes, the caller's
/// method is sent to its object by name, with GameSetting.isNotCloseAds set (watched to the end).
/// </summary>
public class ShowRewardedVideoScript : MonoBehaviour
{
    public static ShowRewardedVideoScript instance;
    GameObject target;
    string callback;

    private void Awake()
    {
        instance = this;
        Advertising.RewardedAdCompleted += OnRewardedAdCompleted;
    }

    private void OnDestroy()
    {
        Advertising.RewardedAdCompleted -= OnRewardedAdCompleted;
    }

    public bool HasRewardedVideoReady()
    {
        return Advertising.IsRewardedAdReady();
    }

    public void LoadRewardedVideo()
    {
        if (!Advertising.IsRewardedAdReady())
        {
            Advertising.LoadRewardedAd();
        }
    }

    public void ShowRewardedVideo(GameObject target, string callback)
    {
        if (!Advertising.IsRewardedAdReady())
        {
            return;
        }
        this.target = target;
        this.callback = callback;
        GameSetting.isNotCloseAds = false;
        Advertising.ShowRewardedAd();
    }

    void OnRewardedAdCompleted()
    {
        GameSetting.isNotCloseAds = true;
        if (target)
        {
            target.SendMessage(callback);
        }
        target = null;
    }
}
