/*
 * Turns a stopped prize wheel into a visible reward. When the wheel reports hasStopped and a
 * collider tagged slide touches this object, that collider's name becomes the result. The object
 * in rewardsArray with the same name is shown and its DOTween animation played, the name is passed
 * to WheelScene.spinResult, a free spin records when the next free spin becomes available, and the
 * slice's reward is granted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class SpinResult : MonoBehaviour
{
    public SpinWheel spinWheel;

    public GameObject popup;

    [Header("Buttons")]
    public Button spinButton;

    [Header("Buttons")]
    public Button closeButton;

    [Header("Buttons")]
    public Button spineMore;

    public List<GameObject> rewardsArray;

    [SerializeField]
    private Image wheelTexture;

    public AudioClip tryAgain;

    public AudioClip congrats;

    [SerializeField]
    private Text txtComeback;

    private bool SoundSpine = true;

    private AudioSource audioSource;

    private double totalSeconds;

    private DateTime lastSavedTime;

    private DateTime lastSavedDate;

    private void Start()
    {
        this.audioSource = base.gameObject.GetComponent<AudioSource>();
    }

    private void OnCollisionStay2D(Collision2D col)
    {
        if (this.spinWheel.hasStopped && col.gameObject.CompareTag("slide"))
        {
            this.popup.SetActive(true);
            // Clearing hasStopped means the stay callback handles one result per stop rather than
            // one on every physics step.
            this.spinWheel.hasStopped = false;
            this.ResultReward(col.transform.name);
        }
    }

    private void ResultReward(string result)
    {
        if (!result.Contains("jackpot"))
        {
            this.audioSource.clip = this.congrats;
            this.audioSource.volume = SettingSoundMusic.volumSound;
            this.audioSource.Play();
            this.SoundSpine = false;
        }
        else
        {
            SoundManager.instance.Achievement_Alert();
        }
        foreach (GameObject current in this.rewardsArray)
        {
            current.SetActive(false);
        }
        this.closeButton.interactable = false;
        this.spinButton.interactable = false;
        // rewardsArray needs an entry whose name exactly matches the slice name; otherwise Find
        // returns null and the next line throws.
        GameObject gameObject = this.rewardsArray.Find((GameObject x) => x.name.Equals(result));
        gameObject.SetActive(true);
        gameObject.transform.GetComponent<DOTweenAnimation>().DOPlay();
        WheelScene.spinResult = result;
        if (SpinWheel.isFreeSpin)
        {
            this.saveTime();
            SpinWheel.isFreeSpin = false;
        }
        this.GrantReward(result);
    }

    /// <summary>Grants the slice's reward, its amount read from the database.</summary>
    private void GrantReward(string result)
    {
        int reward = LoadData.instance.OnGetRewardItem(result);
        switch (result)
        {
        case "Coins":
            GameConstan.AddCoin(reward, true);
            break;
        case "Gems":
        case "Get1Gem":
            GameConstan.AddGem(reward, true);
            break;
        case "Teflon":
            GameConstan.AddNumberNotFire(reward);
            break;
        case "EcoBooster":
            GameConstan.AddNumberDoubleCoin(reward);
            break;
        case "InstantCook":
            GameConstan.AddNumberFastCook(reward);
            break;
        case "Heart":
            GameConstan.AddHeart(reward);
            break;
        case "FreeSpin":
            SpinWheel.isFreeSpin = true;
            break;
        }
        TopBarMap.instance.updateCoinGem();
    }

    /// <summary>
    /// Stores the current time and the next free-spin time under WheelDate and WheelTime as OLE
    /// Automation date strings. The next free spin is 24 hours ahead, or 1 minute ahead in debug
    /// builds or when AdsController's GetDebugInfo is true. For example, a spin at 12:00 stores
    /// 12:00 the next day.
    /// </summary>
    private void saveTime()
    {
        this.lastSavedDate = DateTime.FromOADate(DateTime.Now.ToOADate());
        if (AdsController.instance.GetDebugInfo || Debug.isDebugBuild)
        {
            this.lastSavedTime = DateTime.FromOADate(DateTime.Now.AddMinutes(1.0).ToOADate());
        }
        else
        {
            this.lastSavedTime = DateTime.FromOADate(DateTime.Now.AddHours(24.0).ToOADate());
        }
        DataSyncUtils.SetString("WheelDate", this.lastSavedDate.ToOADate().ToString());
        DataSyncUtils.SetString("WheelTime", this.lastSavedTime.ToOADate().ToString());
        DateTime now = DateTime.Now;
        TimeSpan timeSpan = now.Subtract(this.lastSavedDate);
        TimeSpan timeSpan2 = this.lastSavedTime.Subtract(this.lastSavedDate);
        this.totalSeconds = (timeSpan2 - timeSpan).TotalSeconds;
        PlayerPrefs.Save();
    }

    public void HidePopup()
    {
        this.popup.SetActive(false);
    }

}
