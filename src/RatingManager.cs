/*
 * Shows a rate-the-app popup that pops its panel in, works out coin and gem reward amounts, and
 * then either sends the player to the store page or shrinks and destroys itself. OnEnable runs
 * every time the popup appears, and the static showRateStand decides whether both rewards are
 * zeroed or read from PlayerPrefs strings. Start sets GameSetting.rateBoxShow from the OS version
 * string. Closing logs "No_Rate" and rating logs "Ok_Rate", but only SendRate records that the
 * game was rated.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using PlistCS;
using UnityEngine;
using UnityEngine.UI;

public class RatingManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it holds across popup instances; when true, OnEnable zeroes both rewards instead
    /// of reading them from PlayerPrefs.
    /// </summary>
    public static bool showRateStand;

    public Text TextRate;

    public int numberAddCoin;

    public int NumberAddGem;

    public Image imgBlack;

    public GameObject panelObject;

    private void OnEnable()
    {
        // The root is reset because closeRate shrinks it to endScale, and the panel starts at zero
        // so the tween grows it from nothing.
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // SetUpdate(true) runs on unscaled time, so the pop-in plays even while Time.timeScale is
        // zero; it overshoots to startScale with OutBack, then settles to realScale.
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack)
            .SetUpdate(true).OnComplete(delegate
            {
                panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2)
                    .SetUpdate(true);
            });
        if (showRateStand)
        {
            NumberAddGem = 0;
            numberAddCoin = 0;
        }
        else
        {
            var dictionary =
                (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
            // The rewards are stored as strings; a missing or non-numeric value makes TryParse
            // fail, and the reward falls back to 0 below.
            var flag = int.TryParse(PlayerPrefs.GetString("numberGemReward"), out NumberAddGem);
            var flag2 = int.TryParse(PlayerPrefs.GetString("numberCoinReward"), out numberAddCoin);
            if (!flag)
            {
                NumberAddGem = 0;
            }

            if (!flag2)
            {
                numberAddCoin = 0;
            }
        }
    }

    private void Start()
    {
        var text = SystemInfo.operatingSystem;
        // Drops the first four characters before matching version fragments; for example "iOS
        // 14.2" becomes "14.2", which contains "14." and sets rateBoxShow.
        text = text.Substring(4, text.Length - 4);
        if (text.Contains("10.3") || text.Contains("10.4") || text.Contains("10.11") || text.Contains("11.") ||
            text.Contains("12.") || text.Contains("13.") || text.Contains("14.")) GameSetting.rateBoxShow = true;
    }

    public void closeRate()
    {
        imgBlack.gameObject.SetActive(false);
        // The dim image hides at once, while the root shrinks first and is then destroyed, so the
        // popup cannot be reused afterwards.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            Destroy(gameObject);
        });
        SoundManager.instance.SoundButtonClosed();
        // If the win screen is active, closing the rating popup also returns to the map.
        if (GameManage.instance && GameManage.instance._gameWin.active) GameManage.instance.backToMap();
        GameSetting.LogEvent("No_Rate", 1f);
    }

    public void SendRate()
    {
        // Without a connection nothing is opened or recorded, and the no-internet popup shows
        // instead.
        if (SkeletonIRVExample.HasInternet())
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
            // Marks the game as rated and hides the map's rate button; the popup is only
            // deactivated here, not destroyed.
            DataSyncUtils.SetInt("isAlreadyRateGame", 1);
            gameObject.SetActive(false);
            SoundManager.instance.SoundButtonClosed();
            if (MapController.instance) MapController.instance.btnRate.SetActive(false);
            GameSetting.LogEvent("Ok_Rate", 1f);
            UnityAnalyticsManager.Review_button_click();
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }

    private void showRewardDelay()
    {
        GameSetting.ShowRewardRate();
    }
}
