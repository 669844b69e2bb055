/*
 * Shows a daily-goal alert that pops in and fades a dark backdrop. After three seconds of real
 * time it hides itself and asks LoadData to check for the next goal. Its tweens and timer ignore
 * Time.timeScale, so it runs while the game is paused. OnSetData must supply the item before a
 * claim click, which passes it to the daily goal view.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameSupport;
using DG.Tweening.Plugins.Options;

public class UIDailyTaskAlert : MonoBehaviour
{
    public Text txtAchievementName;
    public Button btnClick;
    public EventTrigger btnOverlay;
    public Image imgBlack;
    Tween tweener;
    DailyItem dailyItem;

    void OnEnable()
    {
        // Input stays off until the intro scale finishes, so a tap cannot dismiss the alert
        // mid-animation.
        btnOverlay.enabled = false;
        btnClick.enabled = false;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart + 0.2f).SetEase<Tweener>(Ease.OutBack).SetUpdate(true).OnComplete(() =>
         {

             transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
             imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
             btnOverlay.enabled = true;
             btnClick.enabled = true;
         });

        tweener = DOVirtual.DelayedCall(3, () =>
       {
           OnHide(() =>
           {
               LoadData.instance.OnCheckShowDailyGoal();
           });
       }, true);
        SoundManager.instance.Achievement_Alert();
    }

    // Use this for initialization
    void Start()
    {
        // Listeners are added here once, not in OnEnable, so showing the alert again does not
        // stack duplicate handlers.
        btnClick.onClick.AddListener(OnClickClaimButton);
        GameSupportUI.OnInitButton(btnOverlay, OnClickOverlayAchievement);
    }

    void OnDisable()
    {
        // Kills the auto-hide timer from this showing. OnEnable creates a new one each time.
        tweener.Kill(true);
    }

    void OnHide(Action callBack = null)
    {
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            if (callBack != null)
                callBack();
        });
    }

    void OnClickOverlayAchievement()
    {
        LoadData.instance.onClearDailyGoalAlert();
        gameObject.SetActive(false);
    }

    void OnClickClaimButton()
    {
        OnClickOverlayAchievement();

        gameObject.SetActive(false);
        LoadData.instance.achievementData.onShowDailyGoal(dailyItem);
    }

    public void OnSetData(DailyItem item)
    {
        dailyItem = item;
        txtAchievementName.text = item.name;
    }
}
