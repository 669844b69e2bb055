/*
 * Singleton panel that owns the daily happiness rows. Start marks the panel initialised, wires the
 * close controls and assigns ids 1 to N to the rows in list order. It then polls every 0.5 s for
 * the daily deadline. When the stored deadline passes, the five done keys and the deadline are
 * deleted and the rows are rebuilt. The next poll writes a new end-of-day deadline. Rows call back
 * here to check the unlock rule, and a timed claim completes through OnShowReward.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDailyHappiness : MonoBehaviour {
    public Image imgBlack;
    public Button btnClose;
    public GameObject panelObject;
    public UICountDown uiCountDown;
    [HideInInspector] public ItemHappiness itemHappiness;

    public List<ItemHappiness> listItemHappiness = new List<ItemHappiness>();

    public Sprite spriteButtonEnable;
    public Sprite spriteButtonDisable;

    public Sprite spriteCoin;
    public Sprite spriteWhisk;

    public GameObject prefabReward;

    public static UIDailyHappiness Instance { get; private set; }
    Tween tween;
    bool isFirstOpen = false;
    EventTrigger overlayTrigger;

    void Awake() {
        // Keeps the first instance; any later copy destroys its own GameObject.
        if (Instance == null)
            Instance = this;
        else
            Destroy(this.gameObject);
        overlayTrigger = imgBlack.GetComponent<EventTrigger>();
    }

    void OnEnable() {
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        panelObject.transform
            .DOScale(GameSupportUI.startScale, GameSupportUI.timeStart)
            .SetEase(Ease.OutBack)
            .SetUpdate(true)
            .OnComplete(() => {
                panelObject.transform
                    .DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2)
                    .SetUpdate(true);
            });
        SoundManager.instance.SoundButtonClick();
    }

    void Start() {
        // Static flag read by ItemHappiness.OnEnable to decide whether its claim label may be
        // refreshed.
        isInit = true;
        GameSupportUI.OnInitButton(overlayTrigger, OnClose);
        this.btnClose.onClick.AddListener(this.OnClose);
        OnInitData();
        InvokeRepeating("OnCheckResetData", 0f, 0.5f);

        if (!PlayerPrefs.HasKey("TUTORIAL_DAILY_HAPPINESS")) {
            TutorialMap.instance.SetStep(36);
        }
    }

    private void OnInitData() {
        isInit = true;

        for (int i = 0; i < listItemHappiness.Count; i++) {
            // Ids are the 1-based list index, and OnCheckFinishTask treats the last entry as id 5,
            // so list order must match the task ids.
            listItemHappiness[i].OnSetData(i + 1);
        }

        Debug.LogError("OnInitData");
    }

    private void OnClose() {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();

        this.isFirstOpen = false;
    }

    private void OnCheckResetData() {
        if (PlayerPrefs.HasKey("TIME_DAILY_HAPPINESS")) {
            DateTime dateTime = DateTime.Parse(PlayerPrefs.GetString("TIME_DAILY_HAPPINESS", DateTime.Now.ToString()));
            // Whole seconds until the deadline, rounded by Convert.ToInt64; zero or negative means
            // the day has ended.
            var milisecond = Convert.ToInt64((dateTime - DateTime.Now).TotalSeconds);
            if (milisecond <= 0) {
                if (!isFirstOpen) {
                    this.OnHidePopup();
                    Debug.LogError("OnCheckResetData");
                }

                OnResetData();
            }
        }
        else
            DataSyncUtils.SetString("TIME_DAILY_HAPPINESS", DateTime.Now.ToShortDateString() + " 23:59:59");
    }

    private void OnResetData() {
        GameData.countTotalWinLevel = 0;

        // Done keys 1 to 5 are cleared by fixed number, regardless of the list length.
        for (int i = 1; i <= 5; i++) {
            DataSyncUtils.DeleteKey("ItemDailyHappinessDone" + i);
        }

        DataSyncUtils.DeleteKey("TIME_DAILY_HAPPINESS");
        this.OnInitData();
        Debug.LogError("OnResetData");
    }

    private void OnHidePopup() {
        this.gameObject.SetActive(false);
    }

    public void OnShowReward() {
        isFirstOpen = false;
        // Completes the row that registered itself when its timed claim started.
        itemHappiness.OnCompleteTask();
    }

    public void OnCheckFinishTask() {
        ItemHappiness itemHappiness = this.listItemHappiness[this.listItemHappiness.Count - 1];
        itemHappiness.OnSetData(5);
    }

    /// <summary>
    /// The false default unlocks item 5 after any four rows are done; true requires all five.
    /// </summary>
    public bool OnCheckCompleteAllTask(bool allTasks = false) {
        int count = 0;
        for (int i = 0; i < this.listItemHappiness.Count; i++) {
            if (this.listItemHappiness[i].done)
                count++;
        }

        if (allTasks)
            return count >= 5;
        else
            return count >= 4;
    }

    public void OnSetText() {
        Debug.LogError("found OnSetText");
        for (int i = 0; i < this.listItemHappiness.Count; i++) {
            if (this.listItemHappiness[i].done) continue;
        }
    }

    public static bool isInit = false;
}
