/*
 * Sets first-run defaults, initialises the Facebook SDK, and checks a deferred app link for a
 * reward. Start seeds HasOffer1 and Levels when absent and calls FB.Init. OnInitComplete activates
 * the app, logs events and requests the deferred link data that CallBack handles. CallBack cuts a
 * code out of the link URL and looks it up in the plist stored under KEY_CONTENT_PLIST to find how
 * many gems or coins to add.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DownloadSeneManager : MonoBehaviour {
    private int coinsReward;

    private int gemsReward;

    private void Start () {
        Debug.Log("jdoe: Comment below line before release");
        if (!PlayerPrefs.HasKey("HasOffer1"))
            DataSyncUtils.SetString("HasOffer1", "true");

        if (!PlayerPrefs.HasKey("Levels"))
            DataSyncUtils.SetInt("Levels", 1);

        // Init runs only once per process; later loads of this scene skip it and its callbacks.
        if (!FB.IsInitialized) {
            FB.Init(OnInitComplete, OnHideUnity);
        }
    }

    private void OnInitComplete () {
        string message = string.Format("OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'", FB.IsLoggedIn, FB.IsInitialized);
        FB.ActivateApp();
        FB.Mobile.ShareDialogMode = ShareDialogMode.AUTOMATIC;
        GameSetting.LogEvent("fb_mobile_activate_app", 1);
        FB.Mobile.FetchDeferredAppLinkData(new FacebookDelegate<IAppLinkResult>(CallBack));
        GameSetting.LogEvent("Finish_loading_level", 1);
    }

    private void OnHideUnity (bool isGameShown) {
        Debug.Log("Success Response: OnHideUnity Called " + isGameShown);
    }

    private void CallBack (IAppLinkResult result) {
        // Acts only when the request succeeded and the link has a target URL.
        if (result.Error == null
            && result.TargetUrl != null) {
            // The reward table is a plist text kept in PlayerPrefs and parsed into a string-keyed
            // dictionary.
            Dictionary<string, object> itemData = ( Dictionary<string, System.Object>)PlistCS.Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
            IDictionary<string, object> fbData = result.ResultDictionary;

            string url = fbData["url"].ToString();
            // Adding 13 skips the 10 characters of promo_code plus the three characters after it.
            int startIndex = url.LastIndexOf("promo_code") + 13;
            if (startIndex + 12 > url.Length)
                return;
            // Takes exactly 12 characters; a link with fewer remaining after the start is
            // ignored.
            string coin_type = url.Substring(startIndex, 12);
            string msg = string.Empty;
            Debug.Log(coin_type);
            // The code is checked for "gems" and then for "coin" on its own, so a code containing
            // both would grant both.
            if (coin_type.Contains("gems")) {
                // TryGetValue fills gemsReward, but the amount granted is parsed again from the
                // plist entry.
                if (Utilities.TryGetValue(itemData, coin_type, out gemsReward)) {
                    msg = "You have received " + itemData[coin_type] + " gems.";
                    GameConstan.AddGem(int.Parse(itemData[coin_type].ToString()), true);
                }
            }

            if (coin_type.Contains("coin")) {
                if (Utilities.TryGetValue(itemData, coin_type, out gemsReward)) {
                    msg = "You have received " + itemData[coin_type] + " coins.";
                    // Coins are added through GameConstan.AddCoin, mirroring the gem branch above.
                    GameConstan.AddCoin(int.Parse(itemData[coin_type].ToString()), true);
                }
            }
        }
    }
}
