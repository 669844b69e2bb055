/*
 * Offers a rewarded video on the map in exchange for a gem, with a daily limit. On enable it pops
 * the panel in and logs an analytics event. WatchVideo checks the daily count stored in
 * PlayerPrefs against GameSetting.NumberWatchAds. With internet it shows a loading overlay and
 * polls with LoadAndShowAds until an ad is ready. RewardGemForVideo then raises the count, hides
 * this popup and opens the reward popup. Static helpers store doubles in PlayerPrefs as round-trip
 * strings.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class WatchAd : MonoBehaviour
{
    public static WatchAd instance;

    public GameObject ReWardPopUp;
    public GameObject DelayTimePopup;
    public Text TimeWatchAds;

    private DateTime timeToWatchNextAd;
    public Button WatchAdsPopup;
    public GameObject loadAdBlue;
    public static WatchAd intance;

    void Start()
    {
    }
    int today = System.DateTime.Now.Day;

    public Image imgBlack;
    public GameObject panelObject;
    int coutNumberLoadAds;
    bool isShowAd;
    private void OnEnable()
    {
        intance = this;
        this.transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart)
            .SetEase(Ease.OutBack).SetUpdate(true).OnComplete
        (()=>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        }) ;
        SoundManager.instance.SoundButtonClick();
        GameSetting.LogEvent("Click_to_open_watch_video_on_map", 1);
    }
    public void WatchVideo()
    {
        SoundManager.instance.SoundButtonClick();

        int numberWatchAds = PlayerPrefs.GetInt("numberWatchAdsOnMapInDay");
        // The ad path needs both a count below the limit and no "dayWatchAdsOnMapInDay" key; for
        // example, with a limit of 5 and 5 already watched, the out-of-ads branch saves the time
        // and shows the no-ads popup.
        if (GameSetting.NumberWatchAds > numberWatchAds && !PlayerPrefs.HasKey("dayWatchAdsOnMapInDay"))
        {
            
            if (gameObject)
            {
                if (SkeletonIRVExample.HasInternet())
                {
                    // Resetting the counter gives each request the full 25 polls.
                    coutNumberLoadAds = 0;
                    loadAdBlue.SetActive(true);
                    LoadAndShowAds();             
                    
                }
                else
                    ContentInternet();
            }           

        }
        else //OutOfAds
        {
            GameSetting.SavetimeShowAds();
            GameSetting.NoAdsShow();
        }
        GameSetting.LogEvent("Click_to_view_video", 1);
    }
    public void clickDisAds()
    {
        GameSetting.NoAdsShow();
    }
    public void showVideo()
    {
            if (gameObject)
            {
                if (ShowRewardedVideoScript.instance.HasRewardedVideoReady())
                {
                    adEventAds();
                    // The string passed here is the same as the name of the RewardGemForVideo
                    // method below.
                    ShowRewardedVideoScript.instance.ShowRewardedVideo(gameObject, "RewardGemForVideo");
                }
                else
                {
                    GameSetting.ShowPopupNoRewardAds();                   
                }
            }
    }
    /// <summary>
    /// Polls every 0.2 s up to 25 times, about 5 s in all. When an ad is ready, it shows it and
    /// hides the loading overlay. Invoke follows Time.timeScale. When no ad becomes ready, it hides
    /// the loading overlay and shows the no-ads popup.
    /// </summary>
    void LoadAndShowAds()
    {
        coutNumberLoadAds++;
        if (ShowRewardedVideoScript.instance.HasRewardedVideoReady())
        {
            ShowRewardedVideoScript.instance.ShowRewardedVideo(gameObject, "RewardGemForVideo");
            loadAdBlue.SetActive(false);
        }
        else
        {
            if (coutNumberLoadAds<25)
            {
                ShowRewardedVideoScript.instance.LoadRewardedVideo();
                // Invoke finds the method by its string name, so renaming LoadAndShowAds stops the
                // polling.
                Invoke("LoadAndShowAds", 0.2f);
            }
            else
            {
                loadAdBlue.SetActive(false);
                GameSetting.ShowPopupNoRewardAds();
            }
        }
    }

    private void adEventAds()
    {
    }

    public void RewardGemForVideo()
    {
        // The reward and count increment happen only while GameSetting.isNotCloseAds is true.
        if (GameSetting.isNotCloseAds)
        {
            int numberWatchAds = PlayerPrefs.GetInt("numberWatchAdsOnMapInDay");
            adEventAds();
            // This is the daily count that WatchVideo compares with NumberWatchAds.
            numberWatchAds += 1;
            PlayerPrefs.SetInt("numberWatchAdsOnMapInDay", numberWatchAds);


            AchievementControl.AddScoreAchiment(AchievementType.Type14, 1, true);
            GameConstan.isGemReward = true;
            GameConstan.isHeartReward = false;
            gameObject.SetActive(false);
            watchVideoForEarn.isGem = true;
            GameConstan.Earn1GemVideo = true;
            ReWardPopUp.SetActive(true);

        }
    }

    void ContentInternet()
    {
        gameObject.SetActive(false);
        GameSetting.showNoInternetPopup();
    }


    public void Closed()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale( GameSupportUI.endScale,GameSupportUI.timeClose).SetUpdate(true).OnComplete
                (() =>
                {
                    // The popup is deactivated rather than destroyed, so enabling it again replays
                    // the OnEnable animation.
                    gameObject.SetActive(false);
                });
        SoundManager.instance.SoundButtonClosed();
        if (MapController.instance)
        {
            // Closing lets the map controller count time again and clears its hand-animation flag.
            MapController.instance.isCountTime = true;
            MapController.instance.isShowingHandAnimation = false;

        }
    }

    private void DisableButton(Button button)
    {
        // The Image sits on the button's own GameObject, so this hides the whole button as well as
        // disabling the component.
        button.GetComponent<Image>().gameObject.SetActive(false);
        button.enabled = false;
    }

    private void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(true);
        button.enabled = true;
    }

    public static double StringToDouble(string target)
    {
        // Null or empty strings give 0; other text goes through double.Parse, which throws on text
        // it cannot parse and uses the current culture.
        if (string.IsNullOrEmpty(target)) return 0.0D;
        return double.Parse(target);
    }

    /// <summary>
    /// The "R" format round-trips, so parsing the stored string gives back the same double.
    /// </summary>
    static string DoubleToString(double target) { return target.ToString("R"); }

    public static double GetDouble(string key) { return GetDouble(key, 0.0D); }
    public static double GetDouble(string key, double defaultValue)
    {
        // The default is stored as a string too, so a missing key decodes to defaultValue.
        return StringToDouble(PlayerPrefs.GetString(key, DoubleToString(defaultValue)));
    }
    public static void SetDouble(string key, double value) { PlayerPrefs.SetString(key, DoubleToString(value)); }


    public static void DeleTeFileSave(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
