/*
 * A countdown badge for one decoration slot, whose nameKey ClickDecorateControl sets as key plus
 * digit. Once a second it reads a stored end time and shows what remains. When the time runs out
 * it marks the waited item as in use, hides itself and recomputes the bonuses. In decorate mode it
 * then shows a box whose click plays the done effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountTimeDecorateControl : MonoBehaviour
{
	public Text txtTime;

	public string nameKey;

	private string key;

	public Decorate_Type _type_decorate;

	public Button imgBox;

	[SerializeField]
	private Image imgParent;

	private void OnEnable()
	{
		// Ticks immediately and then every second; the missing-key and finish paths cancel it.
		InvokeRepeating("CountDownTimeFirst", 0f, 1f);
	}

	private void CountDownTimeFirst()
	{
		key = ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey;
		if (!PlayerPrefs.HasKey(ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey))
		{
			DeleteKeyCountTime();
			base.gameObject.SetActive(false);
			CancelInvoke("CountDownTimeFirst");
			return;
		}
		string text = PlayerPrefs.GetString(key);
		DateTime dateTime = DateTime.Parse(text);
		// Drops sub-second precision so the display works in whole seconds.
		DateTime dateTime2 = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
		TimeSpan timeSpan = dateTime2 - DateTime.Now;
		// Days fold into hours: 1 day 2 h 5 min 7 s shows "26:05:07", while under an hour shows
		// only "05:07".
		string text2 = (timeSpan.Hours + timeSpan.Days * 24).ToString();
		string text3;
		if (timeSpan.Minutes >= 10)
		{
			text3 = timeSpan.Minutes.ToString();
		}
		else
		{
			text3 = "0" + timeSpan.Minutes;
		}
		string text4;
		if (timeSpan.Seconds >= 10)
		{
			text4 = timeSpan.Seconds.ToString();
		}
		else
		{
			text4 = "0" + timeSpan.Seconds;
		}
		if (timeSpan.Hours + timeSpan.Days * 24 > 0)
		{
			txtTime.text = string.Concat(text2 + ":" + text3 + ":" + text4);
		}
		else
		{
			txtTime.text = text3 + ":" + text4;
		}
		// Finishes at exactly zero or once any component is negative, meaning the end time has
		// passed.
		if (timeSpan.Days == 0 && timeSpan.Hours == 0 && timeSpan.Minutes == 0 && timeSpan.Seconds == 0)
		{
			FinishCountTime();
		}
		else if (timeSpan.Days < 0 || timeSpan.Hours < 0 || timeSpan.Minutes < 0 || timeSpan.Seconds < 0)
		{
			FinishCountTime();
		}
	}

	private void FinishCountTime()
	{
		DeleteKeyCountTime();
		base.gameObject.SetActive(false);
		CancelInvoke("CountDownTimeFirst");
		ClickDecorateControl.instance.CheckPercentCoinGemAll();
		if (GameSetting.isDecorate)
		{
			// The box appears half a second after the badge hides.
			Invoke("ShowBoxDoneDecorate", 0.5f);
			DataSyncUtils.DeleteKey(key);
		}
		if ((bool)UIDecorateControl.instace)
		{
			UIDecorateControl.instace.UpdatePercent();
		}
	}

	private void ShowBoxDoneDecorate()
	{
		if (_type_decorate != Decorate_Type.Table)
		{
			imgParent.enabled = false;
		}
		else
		{
			LoadImageTable();
		}
		imgBox.gameObject.SetActive(true);
		imgBox.onClick.RemoveAllListeners();
		imgBox.onClick.AddListener(delegate
		{
			UIDecorateControl.instace.RunEffectDecorateDone(_type_decorate);
			imgBox.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Treats the last character as the item digit: "K2" calls SetImageUse("K", 2). A non-digit
	/// last character makes int.Parse throw.
	/// </summary>
	private void DeleteKeyCountTime()
	{
		if (nameKey.Length > 1)
		{
			int length = nameKey.Length;
			string digit = nameKey.Substring(length - 1);
			string name = nameKey.Substring(0, length - 1);
			ListKeyDecorate.instance.SetImageUse(name, int.Parse(digit));
		}
	}

	private void LoadImageTable()
	{
		string name = ListKeyDecorate.instance.keyTable + "0";
		imgParent.sprite = LoadSprite(name);
	}

	public Sprite LoadSprite(string name)
	{
		Dictionary<string, Sprite> dictionary = new Dictionary<string, Sprite>();
		dictionary = SupportLoadBundle.CheckLoadAssetBundle();
		Sprite result = null;
		try
		{
			dictionary.TryGetValue(name, out result);
			return result;
		}
		catch (Exception)
		{
			return result;
		}
	}
}
