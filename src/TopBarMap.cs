/*
 * Drives the map screen's top bar. On Start it loads the coin and gem totals from PlayerPrefs into
 * their labels, sets the heart cap and paints the heart icons. It also starts a check that repeats
 * every 0.8 seconds and decides whether today's free hour or a stored end time grants unlimited
 * hearts. When one does, the check writes the time left into count and swaps the heart row for a
 * countdown. Public methods such as updateHeart, updateCoinGem and the ad-timer savers refresh the
 * display or the stored timers after balances change, and doubles are kept in PlayerPrefs as
 * round-trip strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TopBarMap : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the bar that woke most recently, so a second bar in the scene would
    /// replace the first.
    /// </summary>
    public static TopBarMap instance;
    public Text txtCoins;
    public Text txtGems;
    public Transform imgCoin;
    public Transform imgGem;
    /// <summary>
    /// Time left in the current unlimited-heart period as HH:MM:SS; the repeating check writes it
    /// and OnHideHeart copies it to txtTimeInfinite.
    /// </summary>
    public string count { get; private set; }
    public Text TimeWatchAds;
    public Text txtTimeInfinite;
    public Image imgInfinite;
    public GameObject countDownInfinite;

    /// <summary>
    /// Day of month captured once when the component is created, so a bar that stays alive past
    /// midnight keeps the earlier day; saveTimeAdsOnMap stores this value.
    /// </summary>
    int today = System.DateTime.Now.Day;
    public ShopManager shopManager;
    /// <summary>
    /// Heart icons in slot order; the code reads indexes 0 to 4 directly, so the array needs at
    /// least five entries.
    /// </summary>
    [SerializeField] Image[] Heart;
    public GameObject buyHeart;
    public GameObject addHeart;
    [SerializeField] private Sprite heart_on;
    [SerializeField] private Sprite heart_off;
    [SerializeField] private Sprite heart_ice;
    public GameObject DelayTimePopup;
    public Text txtTimeHeart;
    public Text txtInfiniteHeart;
    public static bool isUpdateTopBar = true;
    public Text TimeWatchAdsOnMap;
    System.DateTime timeToWatchNextAd;
    System.DateTime timeToReloadEndless;
    public Button WatchAdsPopup;
    public Button btnWatchAds;
    public Button DisWatchAds;
    public GameObject iconGem;
    double timeLeft;

    /// <summary>
    /// Set on each timer check, true when a stored unlimited-heart period outlasts the end of
    /// today's free hour, so the stored period is shown instead of the free hour.
    /// </summary>
    public static bool stopTimeDaily = false;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Starts the repeating unlimited-heart check; OnStartCountDown ignores the call if the
        // check is already running.
        OnStartCountDown();

        // On first run the coin key is created with 0 so later reads find a value; both branches
        // mirror the stored total into GameSetting and the label.
        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            // it's an initialization value
            DataSyncUtils.SetInt("PlayerCoins", 0);
            GameSetting.PlayerCoins = 0;
            onUpdateCoin();
        }
        else
        {

            GameSetting.PlayerCoins = PlayerPrefs.GetInt("PlayerCoins");
            onUpdateCoin();
        }

        // Same first-run handling for gems, stored under PlayerGems1; this branch also writes
        // PlayerPrefs to disk with Save.
        if (!PlayerPrefs.HasKey("PlayerGems1"))
        {
            // it's an initialization value
            DataSyncUtils.SetInt("PlayerGems1", 0);
            PlayerPrefs.Save();
            GameSetting.PlayerGems = 0;
            onUpdateGem();
        }
        else
        {
            GameSetting.PlayerGems = PlayerPrefs.GetInt("PlayerGems1");
            onUpdateGem();
        }
        // Owning the BoostShopHeart key raises the heart cap from 3 to 5; the cap has to be set
        // before updateHeart compares the count against it.
        if (PlayerPrefs.HasKey("BoostShopHeart"))
            GameConstan.maxHeart = 5;
        else
            GameConstan.maxHeart = 3;
        updateHeart();
        // The ad-timer label and the delay popup start hidden.
        if (TimeWatchAds)
            TimeWatchAds.gameObject.SetActive(false);
        if (DelayTimePopup)
            DelayTimePopup.SetActive(false);
    }

    /// <summary>
    /// Waits until the end of the current frame before opening the shop popup; it runs only when
    /// started as a coroutine.
    /// </summary>
    IEnumerator OnInitData()
    {
        yield return new WaitForEndOfFrame();
        ShowShopPopup();
    }

    private void onUpdateCoin()
    {
        // The label is read back from PlayerPrefs rather than GameSetting, so it shows the stored
        // value; adding string.Empty turns the int into text.
        txtCoins.text = PlayerPrefs.GetInt("PlayerCoins") + string.Empty;
    }

    private void onUpdateGem()
    {
        txtGems.text = PlayerPrefs.GetInt("PlayerGems1") + string.Empty;
    }

    /// <summary>
    /// Shows balances minus the given amounts without changing the stored values; e.g. 500 stored
    /// coins with coin 120 displays 380, and a zero or negative amount leaves that label untouched.
    /// </summary>
    public void onUpdateCoinGem(int coin, int gem = 0)
    {
        if (gem > 0)
            txtGems.text = (PlayerPrefs.GetInt("PlayerGems1") - gem).ToString();

        if (coin > 0)
            txtCoins.text = (PlayerPrefs.GetInt("PlayerCoins") - coin).ToString();
    }

    public void ShowCoinPopup()
    {
        GameSetting.ShopShow();
    }

    public void ShowGemPopup()
    {
        SoundManager.instance.SoundButtonClick();
        // Records where the store was opened from: the map UI by default, or the upgrade screen
        // when the active scene is Upgrade1.
        IAPControler.IAP_eventState = IAP_State.IAP_store_clicked_on_map_UI;
        if (SceneManager.GetActiveScene().name == "Upgrade1")
            IAPControler.IAP_eventState = IAP_State.IAP_store_opened_upgrade_screen;

        GameSetting.OnShowBundleTab();
    }

    public void ShowShopPopup()
    {
        // Loads the shop prefab from Resources, keeps its ShopManager, parents it under the object
        // named Canvas and creates it at zero scale so it is not visible at creation; both the
        // prefab and a Canvas object must exist for this to work.
        GameObject shopPopup = GameObject.Instantiate(Resources.Load("Prefab/gamePlay/IAPScreen") as GameObject);
        shopManager = shopPopup.GetComponent<ShopManager>();
        shopPopup.transform.parent = GameObject.Find("Canvas").transform;
        shopPopup.transform.localPosition = new Vector3(0, 0, 0);
        shopPopup.transform.localScale = new Vector3(0, 0, 0);
    }

    public void ShowBoostShop()
    {
        GameSetting.OnShowBundleTab();
    }


    /// <summary>
    /// Opens the buy-heart panel only when hearts are below the cap.
    /// </summary>
    public void ShowBuyHeart()
    {
        int currentHeart = GameConstan.GetHeart();
        if (currentHeart < GameConstan.maxHeart)
        {
            buyHeart.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the refill timer when hearts are full and starts it otherwise, mirrors the count into
    /// the boost shop, then paints each slot: filled slots get heart_on and empty ones heart_off,
    /// while without the heart boost slots 3 and 4 show heart_ice because the cap is 3.
    /// </summary>
    public void updateHeart()
    {
        float timePerHeart = TimerHeart.timeCoutHeart;

        if (PlayerPrefs.HasKey("BoostShopHeart"))
            timePerHeart = TimerHeart.timeCoutHeart * 1f;
        int current = GameConstan.GetHeart();
        // At the cap the refill timer is stopped and zeroed and its label is hidden.
        if (current == GameConstan.maxHeart)
        {
            if (addHeart)
                txtTimeHeart.transform.parent.gameObject.SetActive(false);
            TimerHeart.isCoutingTimer = false;
            TimerHeart.timeLeft = 0;
            if (txtTimeHeart)
            {
                txtTimeHeart.text = LocalizationText.GetText("804");
                txtTimeHeart.transform.parent.gameObject.SetActive(false);
            }

        }
        else
        {
            if (addHeart)
            {
                txtTimeHeart.transform.parent.gameObject.SetActive(true);
                // A zero timeLeft below the cap means no refill countdown is set, so FixTimeLeft
                // is called on the TimerHeart instance.
                if (TimerHeart.timeLeft == 0)
                {
                    TimerHeart.intance.FixTimeLeft();
                }
            }
        }
        if (BoostShopControler.instance)
            BoostShopControler.instance.numberHeart.text = string.Empty + current;
        // Counts 0 to 5 are handled and any other value leaves the sprites as they were; e.g. 2
        // hearts without the boost paints slots 0-1 on, slot 2 off and slots 3-4 ice.
        switch (current)
        {
            case 5:
                for (int i = 0; i < Heart.Length; i++)
                {
                    if (Heart[i])
                        Heart[i].sprite = heart_on;
                }
                break;
            case 4:
                for (int i = 0; i < 4; i++)
                {
                    if (Heart[i])
                        Heart[i].sprite = heart_on;
                }
                if (Heart[4])
                    Heart[4].sprite = heart_off;
                break;
            case 3:
                for (int i = 0; i < Heart.Length; i++)
                {
                    if (i < 3)
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_on;

                    }
                    else
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_off;
                    }
                }
                if (!PlayerPrefs.HasKey("BoostShopHeart"))
                {
                    if (Heart[3])
                        Heart[3].sprite = heart_ice;
                    if (Heart[4])
                        Heart[4].sprite = heart_ice;
                }
                break;
            case 2:
                for (int i = 0; i < Heart.Length; i++)
                {
                    if (i < 2)
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_on;
                    }
                    else
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_off;
                    }
                }
                if (!PlayerPrefs.HasKey("BoostShopHeart"))
                {
                    if (Heart[3])
                        Heart[3].sprite = heart_ice;
                    if (Heart[4])
                        Heart[4].sprite = heart_ice;
                }
                break;
            case 1:
                for (int i = 0; i < Heart.Length; i++)
                {
                    if (i < 1)
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_on;
                    }
                    else
                    {
                        if (Heart[i])
                            Heart[i].sprite = heart_off;
                    }
                }
                if (!PlayerPrefs.HasKey("BoostShopHeart"))
                {
                    if (Heart[3])
                        Heart[3].sprite = heart_ice;
                    if (Heart[4])
                        Heart[4].sprite = heart_ice;
                }
                break;
            case 0:
                for (int i = 0; i < Heart.Length; i++)
                {
                    if (Heart[i])
                        Heart[i].sprite = heart_off;
                }
                if (!PlayerPrefs.HasKey("BoostShopHeart"))
                {
                    if (Heart[3])
                        Heart[3].sprite = heart_ice;
                    if (Heart[4])
                        Heart[4].sprite = heart_ice;
                }
                break;
            default:
                break;
        }
    }

    void Update()
    {

    }

    void OnCountDownInfiniteHeart()
    {
        // Reads the stored end of a purchased unlimited-heart period; a missing key defaults to
        // now, which gives a non-positive span and the normal heart display.
        DateTime timeSave = DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART", DateTime.Now.ToString()));
        TimeSpan timespan = timeSave - DateTime.Now;

        if (timespan.TotalSeconds > 0)
        {
            int heardInDay = 0;
            // Days are folded into the hour field so spans longer than a day still read correctly,
            // e.g. 1 day 3 h 5 min 9 s becomes 27:05:09.
            if (timespan.Days > 0)
                heardInDay = timespan.Days * 24;

            count = (timespan.Hours + heardInDay).ToString().PadLeft(2, '0') + ":" + timespan.Minutes.ToString().PadLeft(2, '0') + ":" + timespan.Seconds.ToString().PadLeft(2, '0');
            TimerHeart.isInfiniteHeart = true;
            OnHideHeart();

            TimerHeart.heartInfinite = GameSupport.HEART_INFINITE.FREE_BY_IAP;
        }
        else
        {
            // When the period has expired or is absent, the unlimited flags are cleared, the
            // hearts are shown again and the stale end time is deleted so it is not parsed again.
            TimerHeart.isInfiniteHeart = false;
            TimerHeart.heartInfinite = GameSupport.HEART_INFINITE.NONE;
            OnShowHeart();

            if (PlayerPrefs.HasKey("TIME_INFINITE_HEART"))
                DataSyncUtils.DeleteKey("TIME_INFINITE_HEART");
        }
    }

    void OnCheckTimeHeartFree()
    {
        // The free hour runs from 16:59:59 up to 17:59:59 local time today.
        DateTime timeBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 59, 59);

        DateTime timeEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 59, 59);

        DateTime timeSave = DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART", DateTime.Now.ToString()));
        TimeSpan timespan = timeEnd - DateTime.Now;
        TimeSpan totalLeft = timeSave - DateTime.Now;

        // A stored end more than a day (86400 s) away is pulled back to exactly 24 hours from now.
        if (totalLeft.TotalSeconds > 86400)
            DataSyncUtils.SetString("TIME_INFINITE_HEART", DateTime.Now.AddHours(24).ToString());

        // Compares the stored period's time left with the time left until the free hour ends; e.g.
        // at 17:30:00 with 2 hours stored, 7200 > 1799, so stopTimeDaily is set and the stored
        // period is shown instead.
        if (totalLeft.TotalSeconds > timespan.TotalSeconds)
            stopTimeDaily = true;
        else
            stopTimeDaily = false;
        // Inside the free hour with no longer stored period, the rest of the hour is shown as
        // FREE_HOUR; otherwise the stored period, if any, is checked.
        if (DateTime.Compare(DateTime.Now, timeBegin) >= 0 && DateTime.Compare(DateTime.Now, timeEnd) < 0 && !stopTimeDaily)
        {
            TimeSpan timespan2 = timeEnd - DateTime.Now;

            TimerHeart.heartInfinite = GameSupport.HEART_INFINITE.FREE_HOUR;

            // Within the one-hour window Hours is 0, so the label reads 00:MM:SS.
            count = timespan2.Hours.ToString().PadLeft(2, '0') + ":" + timespan2.Minutes.ToString().PadLeft(2, '0') + ":" + timespan2.Seconds.ToString().PadLeft(2, '0');
            OnHideHeart();
        }
        else
        {
            OnCountDownInfiniteHeart();
        }


    }

    public void OnStartCountDown()
    {
        // Keeps a second call from stacking another repeating check.
        if (IsInvoking("OnCheckTimeHeartFree"))
            return;
        InvokeRepeating("OnCheckTimeHeartFree", 0f, 0.8f);
    }



    /// <summary>
    /// Animates each label from the number it shows to the stored balance over one second with
    /// DOTween; SetUpdate(true) makes the tween ignore Time.timeScale, so it still runs while the
    /// game is paused. The labels must hold plain integers for int.Parse to read them.
    /// </summary>
    public void updateCoinGem()
    {
        int _coin = int.Parse(txtCoins.text);
        int _gem = int.Parse(txtGems.text);

        if (_coin != GameConstan.GetCoin())
        {
            // The tween drives the local _coin captured by the lambdas, and each OnUpdate writes
            // it back to the label; e.g. shown 380 and stored 500, the label counts up to 500 over
            // one second.
            DOTween.To(() => _coin, x => _coin = x, GameConstan.GetCoin(), 1).SetUpdate(true).OnUpdate(() => { txtCoins.text = _coin.ToString(); });
        }
        if (_gem != GameConstan.GetGem())
        {
            DOTween.To(() => _gem, x => _gem = x, GameConstan.GetGem(), 1).SetUpdate(true).OnUpdate(() => { txtGems.text = _gem.ToString(); });
        }
    }

    /// <summary>
    /// After the given delay, sets the stored heart count to 5, removes the timeHeart key and
    /// repaints the icons.
    /// </summary>
    IEnumerator ResetHeart(float time)
    {
        yield return new WaitForSeconds(time);
        PlayerPrefs.SetInt("PlayerHeart", 5);
        PlayerPrefs.DeleteKey("timeHeart");
        updateHeart();
    }
    public void ClickBuyHeart()
    {
        // Nothing happens at the cap, so no click sound plays and no panel opens.
        if (GameConstan.GetHeart() >= GameConstan.maxHeart)
            return;
        SoundManager.instance.SoundButtonClick();
        if (buyHeart)
            buyHeart.SetActive(true);
    }
    /// <summary>
    /// Starts an ad cooldown. The delay in minutes is GameConstan._timeAds, or a tenth of
    /// GameSetting.timeDelayWatchAds in test mode. Start and reopen moments are saved as OLE
    /// Automation dates in days, so a 30-minute delay puts the reopen value about 0.0208 after the
    /// start.
    /// </summary>
    public void saveTimeAds()
    {
        float timeAds = 0;
        if (!GameConstan._isTestMode)
            timeAds = GameConstan._timeAds;
        else
            timeAds = GameSetting.timeDelayWatchAds * 0.1f;

        timeToWatchNextAd = System.DateTime.Now.AddMinutes(timeAds);
        SetDouble("startVideoEarn1Gem", System.DateTime.Now.ToOADate());
        SetDouble("reactivatestartVideoEarn1Gem", timeToWatchNextAd.ToOADate());
        PlayerPrefs.SetInt("show ads VideoEarn1Gem", 1);
    }

    /// <summary>
    /// Same cooldown as saveTimeAds with a caller-given delay in minutes; it also stores today's
    /// day of month and deletes the day_wacth_ads and numberWatchAdsOnMapInDay keys.
    /// </summary>
    public void saveTimeAdsOnMap(float time)
    {
        timeToWatchNextAd = System.DateTime.Now.AddMinutes(time);
        SetDouble("startVideoEarn1Gem", System.DateTime.Now.ToOADate());
        SetDouble("reactivatestartVideoEarn1Gem", timeToWatchNextAd.ToOADate());
        PlayerPrefs.SetInt("show ads VideoEarn1Gem", 1);
        PlayerPrefs.SetInt("dayWatchAdsOnMapInDay", today);
        PlayerPrefs.DeleteKey("day_wacth_ads");
        PlayerPrefs.DeleteKey("numberWatchAdsOnMapInDay");
    }

    public static double StringToDouble(string target)
    {
        // Null or empty text returns 0; other text goes through double.Parse, which throws on
        // non-numeric input.
        if (string.IsNullOrEmpty(target)) return 0d;
        return double.Parse(target);
    }

    private static string DoubleToString(double target)
    {
        // The round-trip R format keeps every digit, so the double read back equals the one saved.
        return target.ToString("R");
    }

    /// <summary>
    /// 指定したキーの double値を返す。
    /// もし、キーに該当する値がなかったら0を返す。
    /// </summary>
    /// <param name="key">キー</param>
    /// <returns> 指定したキーの値</returns>
    public static double GetDouble(string key)
    {
        return GetDouble(key, 0d);
    }

    public static double GetDouble(string key, double defaultValue)
    {
        // The default is serialized the same way, so a missing key parses back to exactly
        // defaultValue.
        string defaultStr = DoubleToString(defaultValue);
        return StringToDouble(PlayerPrefs.GetString(key, defaultStr));
    }

    public static void SetDouble(string key, double value)
    {
        // PlayerPrefs has no double type, so the value is stored under a string key.
        PlayerPrefs.SetString(key, DoubleToString(value));
    }
    public static void DeleTeFileSave(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
    void DisableButton(Button button)
    {
        // GetComponent finds the Image on the button's own GameObject, so this hides the whole
        // button and also disables the Button component.
        button.GetComponent<Image>().gameObject.SetActive(false);
        button.enabled = false;
    }

    void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(true);
        button.enabled = true;
    }

    public void gemPopupShow()
    {
        // Flags the gem tab for the shop before opening it.
        GameConstan.gemChoose = true;
        GameConstan.coinChoose = false;
        GameSetting.ShopShow();
    }
    public void coinsPopupShow()
    {
        GameSetting.ShopShow();
    }
    public void IapPackShow()
    {
        // Spawns the IAP pack prefab under the Canvas object at full scale.
        GameObject Tutotial = GameObject.Instantiate(Resources.Load("Prefab/Tutorial/PackIAP") as GameObject);
        Tutotial.transform.parent = GameObject.Find("Canvas").transform;
        Tutotial.transform.localPosition = Vector3.zero;
        Tutotial.transform.localScale = Vector3.one;
    }

    public void NoAdsShow()
    {
        GameSetting.NoAdsShow();
    }

    public void CheckUpgrade()
    {
    }

    void OnHideHeart()
    {
        // Replaces the five heart icons with the unlimited-heart countdown and icon and shows
        // count there; when slot 0 is missing only the label updates.
        if (txtTimeInfinite)
        {
            txtTimeInfinite.text = count;
        }

        if (Heart[0])
        {
            Heart[0].gameObject.SetActive(false);
            Heart[1].gameObject.SetActive(false);
            Heart[2].gameObject.SetActive(false);
            Heart[3].gameObject.SetActive(false);
            Heart[4].gameObject.SetActive(false);
            countDownInfinite.SetActive(true);
            imgInfinite.gameObject.SetActive(true);
        }
    }

    void OnShowHeart()
    {
        // Reverse of OnHideHeart: the five icons return and the countdown and icon are hidden.
        if (Heart[0])
        {
            Heart[0].gameObject.SetActive(true);
            Heart[1].gameObject.SetActive(true);
            Heart[2].gameObject.SetActive(true);
            Heart[3].gameObject.SetActive(true);
            Heart[4].gameObject.SetActive(true);
            countDownInfinite.SetActive(false);
            imgInfinite.gameObject.SetActive(false);
        }
    }

    public static int TotalTimeHeartLeft()
    {
        // The window is built by parsing the short date plus a time of day, so it follows the
        // current culture's date format. Inside the free hour it returns the seconds left, e.g.
        // 1799 at 17:30:00, and outside it returns 0.
        System.DateTime timeBegin = System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + " " + "16:59:59");
        System.DateTime timeEnd = System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + " " + "17:59:59");

        if (System.DateTime.Compare(System.DateTime.Now, timeBegin) >= 0 && System.DateTime.Compare(System.DateTime.Now, timeEnd) < 0)
        {
            System.TimeSpan timespan = timeEnd - System.DateTime.Now;
            int TotalSeconds = (int)timespan.TotalSeconds;
            return TotalSeconds;
        }
        return 0;

    }
    public void OnUpdateInfiniteHeart()
    {
        txtInfiniteHeart.text = LocalizationText.GetText("ui_121");
    }
}
