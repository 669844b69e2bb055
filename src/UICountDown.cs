/*
 * Modal countdown popup used by timed happiness tasks. OnInit fixes a target time and polls every
 * 0.1 s to show mm:ss. The poll closes the popup when it reaches zero or when the pause UI is
 * shown. Only a close after expiry leaves isComplete true, and that makes
 * UIDailyHappiness.OnShowReward grant the registered item's reward. Closing early through the
 * button or overlay grants nothing.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UICountDown : MonoBehaviour {
    public Image imgBlack;
    public GameObject panelObject;
    public Text txtTime;
    public Button btnClose;
    public EventTrigger triggerOverlay;
    public bool isComplete = false;
    DateTime dateCount;

    void OnEnable() {
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // SetUpdate(true) runs the pop-in on unscaled time, so it still plays while the game is
        // paused.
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
        GameSupportUI.OnInitButton(triggerOverlay, () => { OnClose(); });

        this.btnClose.onClick.AddListener(this.OnClose);
    }

    private void OnClose() {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
        // Stops the OnCountDown polling so a manually closed popup doesn't keep ticking.
        CancelInvoke();

        if (isComplete)
            UIDailyHappiness.Instance.OnShowReward();
    }

    public void OnInit(double secoundCount) {
        dateCount = DateTime.Now.AddSeconds(secoundCount);
        InvokeRepeating("OnCountDown", 0f, .1f);
    }

    private void OnCountDown() {
        if (DataManager.showPauseUI) {
            this.OnClose();
            return;
        }

        var time = (dateCount - DateTime.Now);
        if (time.TotalSeconds > 0) {
            this.isComplete = false;
            // Only the Minutes and Seconds components are shown, so hours are dropped; for
            // example, 3700 s displays as 01:40.
            this.txtTime.text = (time.Minutes).ToString().PadLeft(2, '0') + ":" + (time.Seconds).ToString().PadLeft(2, '0');
        }
        else {
            this.CancelInvoke();
            this.isComplete = true;
            this.OnClose();
        }
    }
}
