using UnityEngine;

/// <summary>The level's manager: it holds the level's panels and the counter coins.</summary>
public class GameManage : MonoBehaviour
{
    public static GameManage instance;
    public GameObject[] coins;
    public GameObject _gameLose, _gameWin, topBarMap;
    public bool _checkGameOver, _StateGame, hasStaterPack;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Stops the customers still due to come in.</summary>
    public void CancelInvokeCharacter()
    {
        CancelInvoke();
    }

    /// <summary>The loading cover while an interstitial ad would load (no ad is ever ready here).</summary>
    public void ShowAdsLoading()
    {
        ShowInterstitialScript.instance.loadInterstitial();
    }

    /// <summary>Every few ended levels (AdsShowEvery in the remote config) an interstitial would show.</summary>
    public void showSbrOrAds(int indexGameEnd)
    {
        if (MenuController.AdsCounter > 0 && indexGameEnd % MenuController.AdsCounter == 0 && EasyMobile.Advertising.IsInterstitialAdReady())
        {
            EasyMobile.Advertising.ShowInterstitialAd();
        }
    }

    /// <summary>Shows or hides the top bar of coins and gems over the level (for the reward effects).</summary>
    public void OnSetActiveTopbarMap(bool active)
    {
        topBarMap.SetActive(active);
    }

    /// <summary>Leaves the level for the map.</summary>
    public void backToMap()
    {
        Time.timeScale = 1;
        GameSupport.GameSupportUI.OnLoadNextScene(2);
    }
}
