/*
 * Shows a popup in one of two modes: an update notice with the saved version and a button to the
 * app's store page, or a coming-soon notice whose button opens URL_link. In Start,
 * GameConstan.isWhatNewShow and the static isCommingSoon choose the mode, and ClickOK picks the
 * link the same way. Opening pops the panel in with DOTween, and Close shrinks and
 * deactivates the object, then asks MapController to check again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class WhatNew : MonoBehaviour
{
    public Text[] Lable;

    public Text[] ContentText;

    [SerializeField]
    private Text txtNewlv;

    private bool setColor;

    private float value;

    public GameObject[] icon;

    public GameObject[] textLable;

    public GameObject update;

    public GameObject great;

    public GameObject CancelUpdate;

    public GameObject CancelComing;

    public static bool isCommingSoon;

    public static WhatNew intance;

    public string URL_link = "http://newsletter.example/subscribe";

    public Image imgBlack;

    public GameObject panelObject;

    private void OnEnable()
    {
        LocalizationText.GetLanguage();
        base.transform.localScale = Vector3.one;
        this.panelObject.transform.localScale = Vector3.zero;
        this.imgBlack.gameObject.SetActive(true);
        // SetUpdate(true) runs the tween on unscaled time, so it plays even while Time.timeScale
        // is 0. The panel overshoots to startScale with OutBack and then settles at realScale.
        ShortcutExtensions.DOScale(this.panelObject.transform, GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            ShortcutExtensions.DOScale(this.panelObject.transform, GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    private void Start()
    {
        WhatNew.intance = this;
        this.Lable[2].text = "Version : " + PlayerPrefs.GetString("Version");
        // Coming-soon mode wins whenever isCommingSoon is set, even if isWhatNewShow is also true.
        if (!GameConstan.isWhatNewShow || WhatNew.isCommingSoon)
        {
            this.Lable[2].gameObject.SetActive(false);
            this.icon[1].SetActive(true);
            this.icon[2].SetActive(false);
            this.textLable[1].SetActive(true);
            this.update.SetActive(false);
            this.great.SetActive(true);
        }
        else if (GameConstan.isWhatNewShow)
        {
            this.Lable[2].gameObject.SetActive(true);
            this.icon[0].SetActive(true);
            this.icon[2].SetActive(true);
            this.textLable[0].SetActive(true);
            this.update.SetActive(true);
            this.great.SetActive(false);
        }
    }

    /// <summary>
    /// Checked every frame, so the popup hides itself as soon as the tutorial bonus object is
    /// active.
    /// </summary>
    private void Update()
    {
        if (TutorialBonus.intance != null && TutorialBonus.intance.gameObject.active)
        {
            base.gameObject.SetActive(false);
        }
    }

    public void ClickOK(int i)
    {
        if (!GameConstan.isWhatNewShow || WhatNew.isCommingSoon)
        {
            i = 1;
        }
        else if (GameConstan.isWhatNewShow)
        {
            i = 0;
        }
        switch (i)
        {
            case 0:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenroza.cookit");
                break;
            case 1:
                Application.OpenURL(this.URL_link);
                break;
        }
        PlayerPrefs.SetInt("click_what_new", 1);
        PlayerPrefs.Save();
        // Closing with 0 means that following a link never increases click_ComingSoon.
        this.Close(0);
    }

    public void Close(int i)
    {
        SoundManager.instance.SoundButtonClick();
        WhatNew.isCommingSoon = false;
        int clickComingSoon = PlayerPrefs.GetInt("click_ComingSoon");
        if (i == 1)
        {
            clickComingSoon++;
            PlayerPrefs.SetInt("click_ComingSoon", clickComingSoon);
        }
        this.imgBlack.gameObject.SetActive(false);
        // The MapController.CheckWhatNew call below runs straight away, before this shrink tween
        // finishes.
        base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            base.gameObject.SetActive(false);
        });
        if (MapController.instance)
        {
            MapController.instance.CheckWhatNew();
        }
    }
}
