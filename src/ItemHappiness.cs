/*
 * One row of the daily happiness task list. OnSetData loads the row's title, coin or whisk reward
 * and wait time from the SQLite DailyHappiness table, then sets the reward icon and the claim
 * button from a persisted done flag. Clicking claim either completes the task at once or, when a
 * wait time is set, opens the shared countdown popup and registers this row with UIDailyHappiness.
 * That popup later completes the row through OnShowReward. OnCompleteTask grants the reward,
 * persists the done flag and refreshes item 5, which unlocks only after four rows are done.
 */
using System;
using DG.Tweening;
using GameSupport;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class ItemHappiness : MonoBehaviour {
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    public int id;
    public int coinReward = 0;
    public int whiskReward = 0;
    /// <summary>
    /// Wait time in seconds before the reward is granted; zero or less means claiming completes the
    /// task immediately.
    /// </summary>
    public int timeElapse = 0;
    public string title;
    /// <summary>
    /// Mirrors whether the row is shown as complete; UIDailyHappiness counts these flags to decide
    /// whether item 5 unlocks.
    /// </summary>
    public bool done = false;

    public Text txtTitle;
    public Text txtReward;
    public Image imgReward;
    public Button btnClaim;
    public Text txtClaim;

    private String path = String.Empty;

    private void OnEnable() {
        LocalizationText.GetLanguage();
        // The label is only refreshed after the panel has initialised, because `done` means
        // nothing before OnSetData has run.
        if (UIDailyHappiness.isInit) {
            if (this.done)
                this.txtClaim.text = LocalizationText.GetText("ui_178");
            else
                this.txtClaim.text = LocalizationText.GetText("ui_177");
        }
    }

    public void OnSetData(int id) {
        this.id = id;
        OnLoadData(id);

        // Coin takes priority over whisk; if both are zero, the icon and text keep whatever they
        // held before.
        if (this.coinReward > 0) {
            this.imgReward.sprite = UIDailyHappiness.Instance.spriteCoin;
            this.txtReward.text = "x" + this.coinReward;
        }
        else if (this.whiskReward > 0) {
            this.imgReward.sprite = UIDailyHappiness.Instance.spriteWhisk;
            this.txtReward.text = "x" + this.whiskReward;
        }

        // OnSetData runs again on daily reset and, for item 5, after every completion, so old
        // listeners are cleared to avoid granting a reward twice per click.
        this.btnClaim.onClick.RemoveAllListeners();
        this.btnClaim.onClick.AddListener(onClickBtnClaim);

        // A stored done flag shows the row as complete and moves it to the end of the sibling
        // order, so finished rows sink to the bottom of the layout.
        if (PlayerPrefs.HasKey("ItemDailyHappinessDone" + id)) {
            this.OnShowComplete();
            this.transform.SetAsLastSibling();
        }
        else if (id == 5) {
            if (UIDailyHappiness.Instance.OnCheckCompleteAllTask(false)) {
                this.OnShowAvailable();
            }
            else {
                this.OnShowAvailable(false);
            }
        }
        else
            this.OnShowAvailable();
    }

    private void OnShowAvailable(bool enableButton = true) {
        this.done = false;
        // Disabling the Button component is what blocks clicks; the sprite swap only shows the
        // state.
        this.btnClaim.enabled = enableButton;
        if (!enableButton)
            this.btnClaim.image.sprite = UIDailyHappiness.Instance.spriteButtonDisable;
        else
            this.btnClaim.image.sprite = UIDailyHappiness.Instance.spriteButtonEnable;
        this.txtClaim.text = LocalizationText.GetText("ui_177");
    }

    private void OnShowComplete() {
        this.done = true;
        this.btnClaim.image.sprite = UIDailyHappiness.Instance.spriteButtonDisable;
        this.btnClaim.enabled = false;
        this.txtClaim.text = LocalizationText.GetText("ui_178");
    }

    /// <summary>
    /// Columns are read by position (1 title, 2 coin, 3 whisk, 4 seconds). With several matching
    /// rows the last one wins, and with none the fields keep their previous values.
    /// </summary>
    private void OnLoadData(int id) {
        this.ConnectDB();
        var sqlQuery = "select * from DailyHappiness where Type=@type";
        this._cmd = new SqliteCommand(sqlQuery, _conn);
        this._cmd.Parameters.AddWithValue("@type", id.ToString());

        this._reader = _cmd.ExecuteReader();
        while (_reader.Read()) {
            this.title = this._reader.GetString(1);
            this.coinReward = _reader.GetInt32(2);
            this.whiskReward = _reader.GetInt32(3);
            this.timeElapse = _reader.GetInt32(4);
        }

        this._conn.Close();
        this._reader.Close();
    }

    private void onClickBtnClaim() {
        // For example, with timeElapse 30 the countdown targets 31 seconds ahead, and its first
        // tick truncates about 30.99 s to 00:30.
        if (timeElapse > 0) {
            UIDailyHappiness.Instance.uiCountDown.gameObject.SetActive(true);
            UIDailyHappiness.Instance.uiCountDown.OnInit(this.timeElapse + 1);
            // Registering this row lets UIDailyHappiness.OnShowReward complete the right item once
            // the countdown finishes.
            UIDailyHappiness.Instance.itemHappiness = this;
        }
        else
            this.OnCompleteTask();
    }

    public void OnCompleteTask() {
        OnShowComplete();

        // At most one reward type is granted, with coin checked first, as in OnSetData.
        if (this.coinReward > 0) {
            GameConstan.AddCoin(this.coinReward, true);
            UnityAnalyticsManager.Coin_earning(coinReward);
            this.OnCreateEffect(this.coinReward);
            MyFirebaseTracking.CoinChange(EVENT_COIN.DAILY_HAPINESS_REWARD, reward: this.coinReward);
        }
        else if (this.whiskReward > 0) {
            GameConstan.AddGem(this.whiskReward, true);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.DAILY_HAPPINESS, this.whiskReward, this.title);
            MyFirebaseTracking.WhiskChange(EVENT_NAME.DAILY_HAPPINESS, this.title, reward: this.whiskReward);
            UnityAnalyticsManager.Whisk_earning(whiskReward);
            this.OnCreateEffect(this.whiskReward, false);
        }

        // The 0.7 s delay matches the reward effect's 0.7 s float, so the row moves to the bottom
        // after the effect has played.
        DOVirtual.DelayedCall(0.7f, () => { this.transform.SetAsLastSibling(); });
        // This is the key that OnSetData checks, so the row stays complete across reloads until
        // the daily reset deletes it.
        DataSyncUtils.SetInt("ItemDailyHappinessDone" + id, 1);
        // Rebuilds item 5 so that it becomes claimable as soon as the fourth row is done.
        UIDailyHappiness.Instance.OnCheckFinishTask();
        DailyTaskControl.AddScoreDaily(DailyType.Type7, 1);
        if (DailyTaskControl.intance)
            DailyTaskControl.intance.OnRefreshItem(DailyType.Type7);

        // Completing the final item records an all-complete flag and a completion time computed
        // from one day ahead, and clears the win-level counter.
        if (id == 5) {
            AchievementControl.AddScoreAchiment(AchievementType.Type19, 1, false);
            AchievementControl.AddScoreAchievement(AchievementType.Type19, 1, false);

            if (AchievementControl.intance)
                AchievementControl.intance.OnUpdateAchievement(AchievementType.Type19);

            DateTime completeTime = TimeUtils.OnGetTomorrowByDate(DateTime.Now.AddDays(1));
            DataSyncUtils.SetString("time_complete_all_happiness_task", completeTime.ToString());
            DataSyncUtils.SetInt("completed_all_happiness_tasks", 1);

            GameSupport.GameData.countTotalWinLevel = 0;

            SoundManager.instance.Achievement_Alert();
            UnityAnalyticsManager.Happiness_offerwall_claimed_final();
        }
        else {
            UnityAnalyticsManager.Happiness_offerwall_claimed_individual();
        }
    }

    /// <summary>
    /// The numbers and sprite are set before SetActive(true), so UIRewardDailyHappiness.Start reads
    /// the final value. The effect is parented to this row at the reward text's local position.
    /// </summary>
    public void OnCreateEffect(int num, bool isCoin = true) {
        GameObject rewardObj =
            Instantiate(UIDailyHappiness.Instance.prefabReward, Vector3.one, Quaternion.identity);
        UIRewardDailyHappiness itemReward = rewardObj.GetComponent<UIRewardDailyHappiness>();
        itemReward.numReward = num;
        if (isCoin)
            itemReward.imgReward.sprite = UIDailyHappiness.Instance.spriteCoin;
        else
            itemReward.imgReward.sprite = UIDailyHappiness.Instance.spriteWhisk;
        rewardObj.transform.SetParent(this.transform);
        rewardObj.transform.localPosition = this.txtReward.transform.localPosition;
        rewardObj.transform.localScale = Vector3.one;
        rewardObj.SetActive(true);
    }

    /// <summary>
    /// The database lives under dataPath off Android and under persistentDataPath on Android. If it
    /// is missing, it is copied out of the APK assets through a jar URL, and the loop waits until
    /// loading finishes. A path stored under the PATH_DATABASE1_1_7 key is used instead when that
    /// file exists. Exceptions are only logged, so _conn may be left unopened.
    /// </summary>
    private void ConnectDB() {
        try {
            if (Application.platform != RuntimePlatform.Android) {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            if (!System.IO.File.Exists(path)) {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone) { }

                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }

            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            else
                _conn = new SqliteConnection("URI=file:" + path);
            _conn.Open();
        }
        catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }
}
