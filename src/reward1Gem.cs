/*
 * Runs a reward popup that grants one gem or 100 coins each time it opens, offers rewarded videos
 * for more up to a daily count, and closes with scale-down tweens. The _checkReward flag gates the
 * guarded grants: a reward method adds only while the flag is true, then clears it, and
 * checkReward re-arms it 0.5 s later. Daily ad progress lives in PlayerPrefs as a watch count and
 * the day the limit was hit. showAdsToEarn checks these, LoadAndShowAds polls until a video is
 * ready, and RewardAdContinues grants the reward and raises the count. isRewardGem picks gem or
 * coins, and the static intance points at the most recently enabled popup.
 */
using System;
using System.Collections;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class reward1Gem : MonoBehaviour
{
    public Text textContinues;

    public Button CloseToCollect;

    public Button btnCollect;

    /// <summary>
    /// Poll count for the current ad attempt; showAdsToEarn resets it and LoadAndShowAds stops at
    /// 12.
    /// </summary>
    private int coutNumberLoadAds;

    public bool isRewardGem;

    public GameObject iconReward;

    public GameObject loadAdBlue;

    public Image imgBlack;

    public GameObject panelObject;

    public static reward1Gem intance;

    public bool _checkReward = true;

    /// <summary>
    /// Day of the month, taken when the component is created and never re-read; it is compared with
    /// the stored limit day "dayWatchAdsOnMapInDay".
    /// </summary>
    private int today = DateTime.Now.Day;

    private void Start()
    {
        if (btnCollect) btnCollect.enabled = true;
        _checkReward = true;
        PlayerPrefs.SetInt("day_wacth_ads", today);
    }

    private void OnEnable()
    {
        LocalizationText.GetLanguage();
        // Re-armed on every enable so the opening grant below adds its reward.
        _checkReward = true;
        LeanTween.scale(gameObject, Vector3.one, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
        SoundManager.instance.SoundButtonClick();
        if (CloseToCollect) CloseToCollect.gameObject.SetActive(true);
        // Once today's count equals the limit, text "569" is shown and the continue button is
        // hidden; otherwise text "568" is shown.
        if (GameSetting.NumberWatchAds == PlayerPrefs.GetInt("numberWatchAdsOnMapInDay"))
        {
            if (textContinues) textContinues.text = LocalizationText.GetText("569");
            if (CloseToCollect) CloseToCollect.gameObject.SetActive(false);
        }
        else
        {
            if (textContinues) textContinues.text = LocalizationText.GetText("568");
        }

        if (btnCollect) btnCollect.enabled = true;
        intance = this;
        // isRewardGem chooses the reward only while the free coin/gem panel is active; otherwise
        // the opening grant is always a gem.
        if (FreeCoinGem.intance && FreeCoinGem.intance.gameObject.active)
        {
            if (isRewardGem)
                rewardGem();
            else
                rewardCoins();
        }
        else
        {
            rewardGem();
        }

        // Spawns a copy of the icon with its own Canvas at sorting order 6 so it draws above the
        // popup, floats it to local y 170 over 1 s, then destroys it.
        var rewardIcon = Instantiate(iconReward, Vector3.one, Quaternion.identity);
        rewardIcon.transform.SetParent(transform);
        rewardIcon.AddComponent<Canvas>();
        rewardIcon.GetComponent<Canvas>().overrideSorting = true;
        rewardIcon.GetComponent<Canvas>().sortingOrder = 6;
        rewardIcon.transform.localPosition = iconReward.transform.localPosition;
        rewardIcon.transform.localScale = Vector3.one;
        rewardIcon.SetActive(true);
        LeanTween.moveLocalY(rewardIcon, 170f, 1f)
            .setEase(LeanTweenType.easeOutQuad)
            .setUseEstimatedTime(true)
            .setOnComplete((Action)delegate
            {
                Destroy(rewardIcon);
            });
    }

    public void ClosedPopup()
    {
        // rewardGem only adds a gem while _checkReward is true, and that flag is re-armed 0.5 s
        // after each grant. The guard is cleared first so closing adds no gem beyond the one granted on enable.
        _checkReward = false;
        rewardGem();
        // The Earn1GemVideo flag is consumed here and passed on as ClosePopupEarn1GemVideo.
        if (GameConstan.isGemReward)
        {
            if (GameConstan.Earn1GemVideo)
            {
                GameConstan.ClosePopupEarn1GemVideo = true;
                GameConstan.Earn1GemVideo = false;
            }

            SoundManager.instance.Sound_CollectGem();
        }

        // The popup is deactivated rather than destroyed, so showing it again reruns OnEnable and
        // its opening grant.
        LeanTween.scale(gameObject, Vector3.zero, 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack)
            .setOnComplete((Action)delegate
            {
                gameObject.SetActive(false);
            });
    }

    public void ClosedPopupNotDelay()
    {
        SoundManager.instance.Sound_CollectGem();
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack)
            .setOnComplete((Action)delegate
            {
                gameObject.SetActive(false);
            });
    }

    public void ClosedPopupNotDelay100Coins()
    {
        SoundManager.instance.Sound_CollectGem();
        // Within 0.5 s of an earlier grant, the guard is still cleared and no coins are added.
        rewardCoins();
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack)
            .setOnComplete((Action)delegate
            {
                gameObject.SetActive(false);
            });
        if (MapController.instance)
        {
            // Resumes the map's time counting and stops its hand animation.
            MapController.instance.isCountTime = true;
            MapController.instance.isShowingHandAnimation = false;
        }
    }

    public void ContinuesClick()
    {
        PlayerPrefs.SetInt("addCoinsGem", 100);
        SoundManager.instance.Sound_CollectGem();
        // The limit counts as reached when the count equals NumberWatchAds or the stored limit day
        // equals today; in that case the popup only closes and the ad time is saved.
        if (GameSetting.NumberWatchAds == PlayerPrefs.GetInt("numberWatchAdsOnMapInDay") ||
            today == PlayerPrefs.GetInt("dayWatchAdsOnMapInDay"))
        {
            LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true)
                .setEase(LeanTweenType.easeInBack).setOnComplete((Action)delegate
                {
                    gameObject.SetActive(false);
                    GameSetting.SavetimeShowAds();
                });
        }
        else
        {
            showAdsToEarn();
            isRewardGem = true;
        }
    }

    /// <summary>
    /// Follows the same flow as ContinuesClick, but stores 1 under addCoinsGem and marks coins as
    /// the ad reward.
    /// </summary>
    public void Click100CoinsFree()
    {
        PlayerPrefs.SetInt("addCoinsGem", 1);
        SoundManager.instance.Sound_CollectGem();
        if (GameSetting.NumberWatchAds == PlayerPrefs.GetInt("numberWatchAdsOnMapInDay") ||
            today == PlayerPrefs.GetInt("dayWatchAdsOnMapInDay"))
        {
            LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true)
                .setEase(LeanTweenType.easeInBack).setOnComplete((Action)delegate
                {
                    gameObject.SetActive(false);
                    GameSetting.SavetimeShowAds();
                });
        }
        else
        {
            showAdsToEarn();
            isRewardGem = false;
        }
    }

    public void ClosedPopup1Gem()
    {
        SoundManager.instance.Sound_CollectGem();
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true)
            .setEase(LeanTweenType.easeInBack).setOnComplete((Action)delegate
            {
                gameObject.SetActive(false);
            });
    }

    public void ClosedPopup100Coins()
    {
        SoundManager.instance.Sound_CollectGem();
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true)
            .setEase(LeanTweenType.easeInBack).setOnComplete((Action)delegate
            {
                gameObject.SetActive(false);
            });
    }

    public void ClosedPopupRewardHeart()
    {
        // The popup closes even if addHeart adds nothing; if it was opened because hearts ran out,
        // the pending level is shown and the flag is cleared.
        addHeart(1);
        gameObject.SetActive(false);
        SoundManager.instance.SoundButtonClosed();
        if (GameConstan.whenNoheart)
        {
            BuyHeart.intance.showLevel(GameConstan.LevelUnlockWhenNoHeart);
            GameConstan.whenNoheart = false;
        }
    }

    public void addHeart(int number)
    {
        SoundManager.instance.SoundButtonClick();
        // Adds nothing at exactly 5 hearts, or at exactly 3 when the BoostShopHeart key is absent;
        // any other count gets the full number added.
        if (GameConstan.GetHeart() == 5)
        {
            return;
        }

        if (GameConstan.GetHeart() == 3 && !PlayerPrefs.HasKey("BoostShopHeart"))
        {
            return;
        }

        GameConstan.AddHeart(number);
        TopBarMap.instance.updateHeart();
        TopBarMap.instance.txtGems.text = GameConstan.GetGem().ToString();
    }

    public void ClosedPopupInfo()
    {
        SoundManager.instance.Sound_CollectGem();
        // The button is disabled before the shrink so it cannot fire again, and this popup is
        // destroyed rather than deactivated.
        if (btnCollect) btnCollect.enabled = false;
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack)
            .setOnComplete((Action)delegate
            {
                Destroy(gameObject);
            });
    }

    private void showAdsToEarn()
    {
        SoundManager.instance.SoundButtonClick();
        var watchCount = PlayerPrefs.GetInt("numberWatchAdsOnMapInDay");
        // Ads are offered only while the count is below NumberWatchAds and no limit day is stored.
        // Otherwise the count key is deleted, today is stored as the limit day and a no-reward
        // popup shows; for example, with a limit of 3, a count of 3 takes that branch.
        if (GameSetting.NumberWatchAds > watchCount && !PlayerPrefs.HasKey("dayWatchAdsOnMapInDay"))
        {
            if (SkeletonIRVExample.HasInternet())
            {
                coutNumberLoadAds = 0;
                loadAdBlue.SetActive(true);
                LoadAndShowAds();
            }
            else
            {
                ContentInternet();
                print("no internet");
            }
        }
        else
        {
            PlayerPrefs.DeleteKey("numberWatchAdsOnMapInDay");
            PlayerPrefs.SetInt("dayWatchAdsOnMapInDay", today);
            GameSetting.ShowPopupNoRewardAds1();
        }
    }

    private void LoadAndShowAds()
    {
        coutNumberLoadAds++;
        PlayerPrefs.GetInt("numberWatchAdsOnMapInDay");
        if (ShowRewardedVideoScript.instance.HasRewardedVideoReady())
        {
            // The string names this class's RewardAdContinues method on this object.
            ShowRewardedVideoScript.instance.ShowRewardedVideo(gameObject, "RewardAdContinues");
            loadAdBlue.SetActive(false);
        }
        else if (coutNumberLoadAds < 12)
        {
            Invoke("LoadAndShowAds", 0.5f);
        }
        else
        {
            loadAdBlue.SetActive(false);
        }
    }

    public void RewardAdContinues()
    {
        if (GameSetting.isNotCloseAds)
        {
            // This local shadows the component's gameObject, so the callback below destroys only
            // the flying icon, not the popup.
            GameObject gameObject = Instantiate(iconReward, Vector3.one, Quaternion.identity);
            gameObject.transform.SetParent(transform);
            gameObject.AddComponent<Canvas>();
            gameObject.GetComponent<Canvas>().overrideSorting = true;
            gameObject.GetComponent<Canvas>().sortingOrder = 6;
            gameObject.transform.localPosition = iconReward.transform.localPosition;
            gameObject.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            LeanTween.moveLocalY(gameObject, 170f, 1f)
                .setEase(LeanTweenType.easeOutQuad)
                .setUseEstimatedTime(true)
                .setOnComplete((Action)delegate
                {
                    Destroy(gameObject);
                });
            // The count is read before the grant and saved plus one; for example, a stored 2
            // becomes 3, which also switches the text to "569" and hides the continue button.
            var watchCount = PlayerPrefs.GetInt("numberWatchAdsOnMapInDay");
            adEventAds();
            if (isRewardGem)
            {
                // Added directly rather than through _checkReward, so the guard never blocks an ad
                // reward.
                GameConstan.AddGem(1, true);
                UnityAnalyticsManager.Whisk_earning(1);
            }
            else
            {
                GameConstan.AddCoin(100, true);
                UnityAnalyticsManager.Coin_earning(100);
            }

            adEventAds();
            watchCount++;
            PlayerPrefs.SetInt("numberWatchAdsOnMapInDay", watchCount);
            if (watchCount == 3)
            {
                if (textContinues) textContinues.text = LocalizationText.GetText("569");
                if (CloseToCollect) CloseToCollect.gameObject.SetActive(false);
            }

            PlayerPrefs.DeleteKey("watch_full_ads");
            // Each rewarded ad also adds 1 to the Type14 achievement.
            AchievementControl.AddScoreAchiment(AchievementType.Type14, 1, true);
        }
    }

    private void adEventAds()
    {
    }

    private void ContentInternet()
    {
        // The popup is hidden before the no-internet popup appears.
        gameObject.SetActive(false);
        GameSetting.showNoInternetPopup();
    }

    /// <summary>
    /// Disables collect, adds one gem only while the guard is armed, and always starts checkReward;
    /// two calls within 0.5 s add a single gem.
    /// </summary>
    private void rewardGem()
    {
        if (btnCollect) btnCollect.enabled = false;
        if (_checkReward)
        {
            GameConstan.AddGem(1, true);
            _checkReward = false;
            UnityAnalyticsManager.Whisk_earning(1);
        }

        StartCoroutine(checkReward());
    }

    private void rewardCoins()
    {
        if (btnCollect) btnCollect.enabled = false;
        if (_checkReward)
        {
            GameConstan.AddCoin(100, true);
            _checkReward = false;
            GameSetting.LogEvent("Coin_earning", 100f);
            UnityAnalyticsManager.Coin_earning(100);
        }

        // The coroutine starts only while the GameObject passes Unity's existence check.
        if ((bool)gameObject) StartCoroutine(checkReward());
    }

    /// <summary>
    /// Uses the same guard as rewardGem, but isRewardGem picks coins or the gem, and no analytics
    /// are sent.
    /// </summary>
    private void rewardCoinsGem()
    {
        if (btnCollect) btnCollect.enabled = false;
        if (_checkReward)
        {
            if (!isRewardGem)
                GameConstan.AddCoin(100, true);
            else
                GameConstan.AddGem(1, true);
            _checkReward = false;
        }

        if ((bool)gameObject) StartCoroutine(checkReward());
    }

    private void rewardHeart()
    {
        if (btnCollect) btnCollect.enabled = false;
        if (_checkReward)
        {
            // The guard is cleared even when addHeart adds nothing at its caps.
            addHeart(1);
            _checkReward = false;
        }

        StartCoroutine(checkReward());
    }

    private IEnumerator checkReward()
    {
        // WaitForSeconds uses scaled time, so the guard stays cleared while Time.timeScale is
        // zero.
        yield return new WaitForSeconds(0.5f);
        _checkReward = true;
    }
}
