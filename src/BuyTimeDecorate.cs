/*
 * Runs the popup that lets the player pay gems to skip a decorate item's build countdown. The
 * opener fills priceTime, keyCountTime and type, then activates the object. OnEnable then sets the
 * price label, plays the opening animation and starts a once-per-second countdown from the date
 * string stored in PlayerPrefs under keyCountTime. Paying or the timer running out deletes that
 * key. Either way, the first live ClickDecorate* singleton refreshes its items and bonus totals,
 * and the popup closes. Which restaurant is in play is found by testing which
 * FoodManage/FoodManager singleton is alive.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyTimeDecorate : MonoBehaviour
{
	/// <summary>
	/// Set on each OnEnable, so it points at the popup shown most recently.
	/// </summary>
	public static BuyTimeDecorate instance;

	public Decorate_Type type;

	[SerializeField]
	private Image imgBlack;

	public Text txtPrice;

	public Text txtTime;

	public Text txtCurrenCoin;

	public Text txtCurrenGem;

	/// <summary>
	/// Gem cost of skipping. ClickDecorateBurger.LoadPriceItem fills it from the PriceTime column
	/// before activating the popup, and OnEnable forces it to 0 during the tutorial.
	/// </summary>
	public int priceTime;

	/// <summary>
	/// PlayerPrefs key of the finish date, in the form "Dem1" + item name + one item number;
	/// DeleteKeyCountTime splits it back into name and number.
	/// </summary>
	public string keyCountTime;

	public GameObject barGem;

	public GameObject barCoin;

	private void OnEnable()
	{
		instance = this;
		if (TutorialDecorate.isTutorial)
		{
			priceTime = 0;
		}
		if (priceTime > 0)
		{
			txtPrice.text = priceTime.ToString();
		}
		else
		{
			// A price of 0 shows a localized text instead of the number.
			txtPrice.text = LocalizationText.GetText("ui_44");
		}
		// Scale, overlay and bars are reset before tweening because Close leaves the object at
		// endScale, so a reopened popup starts from a known state.
		base.transform.localScale = Vector3.one;
		imgBlack.gameObject.SetActive(true);
		barGem.transform.localScale = Vector3.zero;
		barCoin.transform.localScale = Vector3.zero;
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
		// SetUpdate(true) runs the tweens on unscaled time, so the popup still animates while
		// Time.timeScale is 0.
		base.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
		{
			base.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
			imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
		});
		ShowBar();
		txtCurrenCoin.text = GameConstan.GetCoin().ToString();
		txtCurrenGem.text = GameConstan.GetGem().ToString();
		// The first tick runs at once, so the time label is filled before a second has passed.
		InvokeRepeating("CountDownTimeFirst", 0f, 1f);
		SoundManager.instance.SoundButtonClick();
	}

	private void Start()
	{
	}

	public void ClickButtonBuy()
	{
		// In the tutorial priceTime is 0, so a balance of 0 gems still passes this check.
		if (GameConstan.GetGem() < priceTime)
		{
			GameSetting.ShowConfirmIAP(true);
			Close();
			return;
		}
		GameConstan.AddGem(-priceTime, true);
		ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_TIME_DECORATE, -priceTime, type.ToString(), string.Empty);
		MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_TIME_DECORATE, type.ToString(), null, -priceTime);
		UnityAnalyticsManager.Whisk_spending(priceTime);
		// Marks the item as in use and removes the countdown key; it must come before RefreshItem
		// so the slot no longer sees a running countdown.
		DeleteKeyCountTime();
		// A skipped build ends the decorate tutorial as a finished one does (CountTimeDecorate.FinishCountTime).
		if (TutorialDecorate.isTutorial)
		{
			TutorialDecorate.instance.FinishTutorialDecorate();
			DataSyncUtils.SetInt("TutorialLevel7", 1);
		}
		RefreshItem();
		if ((bool)UIDecorateControl.instace)
		{
			UIDecorateControl.instace.UpdatePercent();
		}
		// Bonus adding stays locked after the refresh.
		GameSetting.isLockAddPercent = true;
		Close();
		SoundManager.instance.SoundButtonClosed();
	}

	public void Close()
	{
		// The overlay disappears at once; the popup is deactivated only after the shrink tween
		// ends.
		imgBlack.gameObject.SetActive(false);
		base.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			base.gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
	}

	private void DeleteKeyCountTime()
	{
		// Drops the four-character prefix, then splits off the last character as the number.
		// Example: "Dem1car1" gives text "car1", value "1", strKey "car"; this works only for a
		// one-digit number.
		string text = keyCountTime.Substring(4);
		int length = text.Length;
		string value = text.Substring(length - 1);
		string strKey = text.Substring(0, length - 1);
		SetImageToUse(strKey, value);
		// Removing the key ends the countdown; on the next tick CountDownTimeFirst finds no key
		// and hides the popup.
		DataSyncUtils.DeleteKey(keyCountTime);
	}

	private void CountDownTimeFirst()
	{
		// With the key gone, the popup hides and CancelInvoke() with no argument stops every
		// repeating invoke on this component.
		if (!PlayerPrefs.HasKey(keyCountTime))
		{
			base.gameObject.SetActive(false);
			CancelInvoke();
		}
		else
		{
			DateTime dateTime = DateTime.Parse(PlayerPrefs.GetString(keyCountTime));
			// Rebuilding the date from its parts drops fractions of a second, so the difference
			// counts down in whole seconds.
			DateTime dateTime2 = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
			TimeSpan timeSpan = dateTime2 - DateTime.Now;
			// Whole days are folded into hours. Example: 1 day 2 h 5 min 9 s shows "26:05:09"; 0 h
			// 5 min 9 s shows "05:09".
			string text = (timeSpan.Hours + timeSpan.Days * 24).ToString();
			string text2;
			if (timeSpan.Minutes >= 10)
			{
				text2 = timeSpan.Minutes.ToString();
			}
			else
			{
				text2 = "0" + timeSpan.Minutes;
			}
			string text3;
			if (timeSpan.Seconds >= 10)
			{
				text3 = timeSpan.Seconds.ToString();
			}
			else
			{
				text3 = "0" + timeSpan.Seconds;
			}
			if (timeSpan.Hours + timeSpan.Days * 24 > 0)
			{
				txtTime.text = text + ":" + text2 + ":" + text3;
			}
			else
			{
				txtTime.text = text2 + ":" + text3;
			}
			// The countdown ends at exactly zero or once any component is negative, meaning the
			// finish date has passed.
			if (timeSpan.Days == 0 && timeSpan.Hours == 0 && timeSpan.Minutes == 0 && timeSpan.Seconds == 0)
			{
				FinishCountTime();
			}
			else if (timeSpan.Days < 0 || timeSpan.Hours < 0 || timeSpan.Minutes < 0 || timeSpan.Seconds < 0)
			{
				FinishCountTime();
			}
		}
	}

	private void FinishCountTime()
	{
		DataSyncUtils.DeleteKey(keyCountTime);
		// Briefly unlocks bonus adding so RefreshItem, through CheckItemToUse and
		// CheckPercentCoinGem, can count the finished item; it then locks it again.
		GameSetting.isLockAddPercent = false;
		RefreshItem();
		if ((bool)UIDecorateControl.instace)
		{
			UIDecorateControl.instace.UpdatePercent();
		}
		GameSetting.isLockAddPercent = true;
		CancelInvoke("CountDownTimeFirst");
		Close();
	}

	private void ShowBar()
	{
		// The bars pop in 0.5 s after the popup starts opening; the trailing true makes the delay
		// ignore time scale.
		DOVirtual.DelayedCall(0.5f, delegate
		{
			barGem.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
				.OnComplete(delegate
				{
					barGem.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
				});
			barCoin.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
				.OnComplete(delegate
				{
					barCoin.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
				});
		}, true);
	}

	private void RefreshItem()
	{
		// Only the first live restaurant singleton is touched. RefeshItem redraws the slot and
		// CheckPercentCoinGemAll rebuilds the bonus totals.
		if ((bool)ClickDecorateBurger.instance)
		{
			ClickDecorateBurger.instance.RefeshItem();
			ClickDecorateBurger.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateCake.instance)
		{
			ClickDecorateCake.instance.RefeshItem();
			ClickDecorateCake.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateSushi.instance)
		{
			ClickDecorateSushi.instance.RefeshItem();
			ClickDecorateSushi.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateMexican.instance)
		{
			ClickDecorateMexican.instance.RefeshItem();
			ClickDecorateMexican.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateDonut.instance)
		{
			ClickDecorateDonut.instance.RefeshItem();
			ClickDecorateDonut.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateSubway.instance)
		{
			ClickDecorateSubway.instance.RefeshItem();
			ClickDecorateSubway.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecoratePizza.instance)
		{
			ClickDecoratePizza.instance.RefeshItem();
			ClickDecoratePizza.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateSeafood.instance)
		{
			ClickDecorateSeafood.instance.RefeshItem();
			ClickDecorateSeafood.instance.CheckPercentCoinGemAll();
		}
		else if ((bool)ClickDecorateCream.instance)
		{
			ClickDecorateCream.instance.RefeshItem();
			ClickDecorateCream.instance.CheckPercentCoinGemAll();
		}
	}

	private void SetImageToUse(string strKey, string strNumber)
	{
		// The data class is chosen by which manager singleton exists; int.Parse throws if the last
		// key character is not a digit.
		if ((bool)FoodManage.instance)
		{
			DecorateBurgerData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManager8.intance)
		{
			DecorateCakeData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManage4.instance)
		{
			DecorateSushiData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManage1.instance)
		{
			DecorateMexicanData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManage2.instance)
		{
			DecorateDonutData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManager7.intance)
		{
			DecorateSubwayData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManager6.instance)
		{
			DecoratePizzaData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManager5.instance)
		{
			DecorateSeafoodData.SetImageUse(strKey, int.Parse(strNumber));
		}
		else if ((bool)FoodManager9.instance)
		{
			DecorateCreamData.SetImageUse(strKey, int.Parse(strNumber));
		}
	}

	private int GetIDPN()
	{
		// For an enum, GetHashCode gives its underlying value, and each restaurant adds 5 more.
		// Example: value 2 under FoodManager8 gives 7. Returns 0 when none of the eight listed
		// managers exist.
		if ((bool)FoodManage.instance)
		{
			return type.GetHashCode();
		}
		if ((bool)FoodManager8.intance)
		{
			return type.GetHashCode() + 5;
		}
		if ((bool)FoodManage4.instance)
		{
			return type.GetHashCode() + 10;
		}
		if ((bool)FoodManage1.instance)
		{
			return type.GetHashCode() + 15;
		}
		if ((bool)FoodManage2.instance)
		{
			return type.GetHashCode() + 20;
		}
		if ((bool)FoodManager7.intance)
		{
			return type.GetHashCode() + 25;
		}
		if ((bool)FoodManager6.instance)
		{
			return type.GetHashCode() + 30;
		}
		if ((bool)FoodManager5.instance)
		{
			return type.GetHashCode() + 35;
		}
		return 0;
	}
}
