/*
 * Offers to cover an upgrade with gems when the player lacks coins. onSetData fills in the
 * balance, the price and the gem cost, and onSetEvent decides what the upgrade button does. Both
 * buttons stay disabled while the panel scales in or out, so a tap cannot land mid-animation.
 * During the upgrade tutorial the popup sits 80 units lower and its button label comes from
 * localization instead of the fixed "Ok".
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System;
using DG.Tweening;
using GameSupport;
using System.Collections.Generic;

public class UIPopupNotEnough : MonoBehaviour
{
	[SerializeField]
	GameObject imgBlack;
	[SerializeField]
	GameObject panelObject;
	[SerializeField]
	Button btnUpgrade;
	[SerializeField]
	Button btnClose;

	[SerializeField]
	Text txtCoinPrice;
	[SerializeField]
	Text txtCoinCurrent;

	[SerializeField]
	Text txtCoin2;
	[SerializeField]
	Text txtGem;
	[SerializeField]
	Text txtOK;

	void OnEnable()
	{
        OnLockButtons();
		transform.localScale = Vector3.one;
		panelObject.transform.localScale = Vector3.zero;
		imgBlack.SetActive(true);

        if (TutorialUpgrade.isTutorial)
        {
            transform.localPosition = new Vector3(0,-80,0);
            txtOK.text = LocalizationText.GetText("ui_138");
        }
        else {
            transform.localPosition = new Vector3(0,0,0);
            txtOK.text = "Ok";
        }

		panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
		{
			panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            // The tutorial label is written again after the pop-in, on top of the value set before
            // it.
            if (TutorialUpgrade.isTutorial) {
                txtOK.text = LocalizationText.GetText("ui_138");
            }
            OnUnLockButtons();
		});
	}
		
	void Start ()
	{
		OnSettingButtons();
		// Input.multiTouchEnabled is global, so this turns multi-touch off for the whole app from
		// the first time the popup starts.
		Input.multiTouchEnabled = false;
	}

	void OnSettingButtons()
	{
		btnClose.onClick.AddListener(onClickCloseButton);
	}

	/// <summary>
	/// This path locks the buttons until the scale-out ends. ClosePopup, the public path, skips the
	/// lock.
	/// </summary>
	void onClickCloseButton()
	{
        OnLockButtons();
		imgBlack.SetActive(false);
		panelObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
		{
            OnUnLockButtons();
			this.gameObject.SetActive(false);
		});

		SoundManager.instance.SoundButtonClosed();
	}

    public void ClosePopup()
    {
        imgBlack.SetActive(false);
        panelObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });

        SoundManager.instance.SoundButtonClosed();
    }

	void OnLockButtons()
	{
		btnUpgrade.enabled = false;
		btnClose.enabled = false;
	}

	void OnUnLockButtons()
	{
		btnUpgrade.enabled = true;
		btnClose.enabled = true;
	}

	/// <summary>
	/// Clears earlier listeners first, so repeated calls replace the action instead of stacking it.
	/// A null act leaves the button with no listener. A press runs act and then logs the exchange
	/// event.
	/// </summary>
	public void onSetEvent(Action act)
	{
		btnUpgrade.onClick.RemoveAllListeners();


		if (act != null)
		{
			btnUpgrade.onClick.AddListener(() =>
			{
                act();
				OnLogEvent();
			});
		}
        
        
		SoundManager.instance.SoundButtonClick();
	}

	/// <summary>
	/// Both coin labels show the balance read at call time and do not follow later changes.
	/// </summary>
	public void onSetData(int coinPrice, int gem)
	{
		txtCoinCurrent.text = GameConstan.GetCoin().ToString();
		txtCoinPrice.text = coinPrice.ToString();
		txtCoin2.text = GameConstan.GetCoin().ToString();
		txtGem.text = gem.ToString();
	}

    /// <summary>
    /// Logs one occurrence, with a single parameter whose key and value are both the event name.
    /// </summary>
    void OnLogEvent()
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
      
        eventData["NewEco_Exchange_Gem_To_Coin_Upgrade"] = "NewEco_Exchange_Gem_To_Coin_Upgrade";

        FB.LogAppEvent("NewEco_Exchange_Gem_To_Coin_Upgrade", 1, eventData);
    }
}
