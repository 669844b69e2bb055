/*
 * Runs the shop popup for one decoration type: it lists three items with prices, lets the player
 * buy one or pick which owned item is shown, and updates the matching scene object. Prices come
 * from the DecorateSubwayData arrays, which ClickDecorateSubway fills before activating this
 * popup. _typeName must be set before OnEnable, because the list is built there. A purchase is
 * paid directly, goes through a convert popup whose button calls BuySuccess with amounts fixed at
 * offer time, or opens the purchase prompt. A completed purchase marks the item owned, stores an
 * unlock time, refreshes ClickDecorateSubway.instance and closes the popup.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class DecorateSubway : MonoBehaviour
{
	public static DecorateSubway instance;

	public Decorate_Type _typeName;

	[SerializeField]
	private Image imgBlack;

	/// <summary>
	/// ListImageItem, txtPriceCoin, txtPriceGem, groupCoin and groupGem have one slot per item,
	/// with slot 0 for item 1. check has four slots: slot 0 for the default look and slots 1 to 3
	/// for the items.
	/// </summary>
	public Image[] ListImageItem;

	public Text[] txtPriceCoin;

	public Text[] txtPriceGem;

	public GameObject[] groupCoin;

	public GameObject[] groupGem;

	public GameObject[] check;

	/// <summary>
	/// Scene objects that show the bought decoration. Each needs a child 0 with ClickDecorateSubway
	/// and a child 1 with CountTimeDecorate.
	/// </summary>
	public GameObject _leftCounter;

	public GameObject _rightCounter;

	public GameObject _table;

	public GameObject _flower;

	public GameObject _machine;

	private string nameImage;

	public GameObject popupBuyTime;

	public ConvertDecorate PopupConvert;

	public Button btnBuyConvert;

	private bool isLock;

	public Text txtCoin;

	public Text txtGem;

	private void OnEnable()
	{
		instance = this;
		// The scale is reset to one so each opening plays the same pop-in, and SetUpdate(true)
		// keeps the tweens running when the time scale is zero. The dark backdrop starts
		// transparent and fades in only after the first scale step completes.
		base.transform.localScale = Vector3.one;
		imgBlack.gameObject.SetActive(true);
		GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
		base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
			.OnComplete(delegate
			{
				base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
				imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
			});
		CreatListItem();
		UpdateCoinGem();
		SoundManager.instance.SoundButtonClick();
	}

	private void Start()
	{
	}

	public void Close()
	{
		// The backdrop hides at once, but the popup is deactivated only after its shrink tween
		// completes.
		imgBlack.gameObject.SetActive(false);
		base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			base.gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
	}

	public void CreatListItem()
	{
		// Table and Flower use the "chair" and "plant" sprite names in the list; the other types
		// use their key names.
		switch (_typeName)
		{
		case Decorate_Type.LeftCounter:
			LoadInforItem(DecorateSubwayData._nameCandy, DecorateSubwayData._nameCandy);
			break;
		case Decorate_Type.RightCounter:
			LoadInforItem(DecorateSubwayData._nameBox, DecorateSubwayData._nameBox);
			break;
		case Decorate_Type.Table:
			LoadInforItem(DecorateSubwayData._nameTable, "chair");
			break;
		case Decorate_Type.Flower:
			LoadInforItem(DecorateSubwayData._nameTree, "plant");
			break;
		case Decorate_Type.Machine:
			LoadInforItem(DecorateSubwayData._nameMachine, DecorateSubwayData._nameMachine);
			break;
		}
	}

	public void ClickBuyItem(int indexItem)
	{
		// Each type pairs its key with the scene object that shows it.
		switch (_typeName)
		{
		case Decorate_Type.LeftCounter:
			CheckPriceItem(indexItem, DecorateSubwayData._nameCandy, _leftCounter, DecorateSubwayData._nameCandy);
			break;
		case Decorate_Type.RightCounter:
			CheckPriceItem(indexItem, DecorateSubwayData._nameBox, _rightCounter, DecorateSubwayData._nameBox);
			break;
		case Decorate_Type.Table:
			CheckPriceItem(indexItem, DecorateSubwayData._nameTable, _table, DecorateSubwayData._nameTable);
			break;
		case Decorate_Type.Flower:
			CheckPriceItem(indexItem, DecorateSubwayData._nameTree, _flower, DecorateSubwayData._nameTree);
			break;
		case Decorate_Type.Machine:
			CheckPriceItem(indexItem, DecorateSubwayData._nameMachine, _machine, DecorateSubwayData._nameMachine);
			break;
		}
		SoundManager.instance.SoundButtonClick();
	}

	/// <summary>
	/// index is 1-based (1..3), and the price arrays are read at index-1. Short of coins, the offer
	/// is all current coins plus gems for the rest, rounded up, plus the item's gem price. For
	/// example, price 1000, 400 coins and a rate of 100 give 6 gems.
	/// </summary>
	public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
	{
		// The coin check comes first, so a player short of both coins and gems gets the convert
		// offer rather than the purchase prompt.
		if (GameConstan.GetCoin() < DecorateSubwayData.PriceCoin[index - 1])
		{
			// The offer amounts are captured here, so the listener charges these amounts even if
			// the balances change later. Clearing the listeners first keeps earlier offers from
			// also firing.
			int coinConvert = GameConstan.GetCoin();
			int gemConvert = GameConstan.GemsForCoins(DecorateSubwayData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecorateSubwayData.PriceGem[index - 1];
			PopupConvert.txtCoin.text = coinConvert.ToString();
			PopupConvert.txtGem.text = gemConvert.ToString();
			btnBuyConvert.onClick.RemoveAllListeners();
			btnBuyConvert.onClick.AddListener(delegate
			{
				BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
				PopupConvert.Close();
			});
			PopupConvert.gameObject.SetActive(true);
		}
		else if (GameConstan.GetGem() < DecorateSubwayData.PriceGem[index - 1])
		{
			// Enough coins but too few gems opens the purchase prompt and records the screen it
			// was opened from.
			GameSetting.ShowConfirmIAP(true);
			IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
		}
		else
		{
			// Direct purchase: charges both list prices and logs the spend, then runs the same
			// ownership steps as BuySuccess.
			GameConstan.AddCoin(-DecorateSubwayData.PriceCoin[index - 1], true);
			GameConstan.AddGem(-DecorateSubwayData.PriceGem[index - 1], true);
			ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -DecorateSubwayData.PriceGem[index - 1], _typeName.ToString(), string.Empty);
			MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecorateSubwayData.PriceGem[index - 1]);
			MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecorateSubwayData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Coin_spending_customization(DecorateSubwayData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Whisk_spending_customization(DecorateSubwayData.PriceGem[index - 1]);
			UnityAnalyticsManager.Coin_spending(DecorateSubwayData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Whisk_spending(DecorateSubwayData.PriceGem[index - 1]);
			UnityAnalyticsManager.Decoration_made(6);
			// Ownership is stored under nameKey+index, so item 2 sets nameKey+"2" to 1.
			// ClickDecorateSubway and LoadInforItem read this key.
			DecorateSubwayData.SetValues(nameKey + string.Empty + index, 1);
			obj.SetActive(true);
			obj.GetComponent<Image>().enabled = true;
			obj.GetComponent<Image>().sprite = LoadSprite(nameImage + string.Empty + index);
			txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
			string text = nameKey + string.Empty + index;
			// The unlock time is now plus TimeWait hours, saved as text under "Dem6" plus the item
			// key; a TimeWait of 3 stores a time three hours ahead. ClickDecorateSubway finds a
			// running timer by this key.
			DataSyncUtils.SetString("Dem6" + text, DateTime.Now.AddHours(DecorateSubwayData.TimeWait[index - 1]).ToString());
			// Child 1 shows the countdown for this key. Child 0 is the button, which moves aside
			// now that an item is owned.
			obj.transform.GetChild(1).gameObject.SetActive(true);
			obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = text;
			obj.transform.GetChild(0).GetComponent<ClickDecorateSubway>().SetPositionButtonDecorate();
			groupGem[index - 1].SetActive(false);
			groupCoin[index - 1].SetActive(false);
			ScaleImageBuyDone(ListImageItem[index - 1]);
			// The check slot number equals the bought item's number, because slot 0 is the default
			// look.
			for (int i = 0; i < 4; i++)
			{
				if (i == index)
				{
					check[i].SetActive(true);
				}
				else
				{
					check[i].SetActive(false);
				}
			}
			SoundManager.instance.Sound_Buy_Decorate();
			// Refreshes the spot held in the static instance, then closes this popup.
			ClickDecorateSubway.instance.RefeshItem();
			DecorateSubwayData.AddLevelDecorate(1);
			Close();
		}
	}

	public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
	{
		// Balances are checked again when the convert button is pressed. If the player is short,
		// the purchase prompt opens and nothing is charged.
		if (GameConstan.GetCoin() < coin || GameConstan.GetGem() < gem)
		{
			GameSetting.ShowConfirmIAP(true);
			return;
		}
		// From here the steps match the direct branch of CheckPriceItem, but this charges the
		// amounts fixed in the offer instead of the list prices.
		GameConstan.AddCoin(-coin, true);
		GameConstan.AddGem(-gem, true);
		ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString(), string.Empty);
		MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -gem);
		MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -coin);
		UnityAnalyticsManager.Coin_spending_customization(coin);
		UnityAnalyticsManager.Whisk_spending_customization(gem);
		UnityAnalyticsManager.Coin_spending(coin);
		UnityAnalyticsManager.Whisk_spending(gem);
		UnityAnalyticsManager.Decoration_made(6);
		DecorateSubwayData.SetValues(nameKey + string.Empty + index, 1);
		obj.SetActive(true);
		obj.GetComponent<Image>().enabled = true;
		obj.GetComponent<Image>().sprite = LoadSprite(nameImage + string.Empty + index);
		txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
		string text = nameKey + string.Empty + index;
		DataSyncUtils.SetString("Dem6" + text, DateTime.Now.AddHours(DecorateSubwayData.TimeWait[index - 1]).ToString());
		obj.transform.GetChild(1).gameObject.SetActive(true);
		obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = text;
		obj.transform.GetChild(0).GetComponent<ClickDecorateSubway>().SetPositionButtonDecorate();
		groupGem[index - 1].SetActive(false);
		groupCoin[index - 1].SetActive(false);
		ScaleImageBuyDone(ListImageItem[index - 1]);
		for (int i = 0; i < 4; i++)
		{
			if (i == index)
			{
				check[i].SetActive(true);
			}
			else
			{
				check[i].SetActive(false);
			}
		}
		SoundManager.instance.Sound_Buy_Decorate();
		ClickDecorateSubway.instance.RefeshItem();
		DecorateSubwayData.AddLevelDecorate(1);
		Close();
	}

	public void LoadInforItem(string nameKey, string nameImage)
	{
		for (int i = 0; i < 3; i++)
		{
			// Item sprites are named nameImage+1 to nameImage+3.
			ListImageItem[i].sprite = LoadSprite(nameImage + string.Empty + (i + 1));
		}
		for (int j = 0; j < 3; j++)
		{
			// A zero coin price shows only the gem price, and a zero gem price shows only the coin
			// price. When both are zero, the coin group shows "Free".
			if (DecorateSubwayData.PriceCoin[j] == 0)
			{
				groupCoin[j].SetActive(false);
				groupGem[j].SetActive(true);
				txtPriceGem[j].text = DecorateSubwayData.PriceGem[j].ToString();
			}
			if (DecorateSubwayData.PriceGem[j] == 0)
			{
				groupCoin[j].SetActive(true);
				groupGem[j].SetActive(false);
				txtPriceCoin[j].text = DecorateSubwayData.PriceCoin[j].ToString();
			}
			if (DecorateSubwayData.PriceGem[j] == 0 && DecorateSubwayData.PriceCoin[j] == 0)
			{
				groupCoin[j].SetActive(true);
				txtPriceCoin[j].text = "Free";
			}
			// An owned item hides its whole price row, which is the parent of the coin group.
			if (DecorateSubwayData.GetValues(nameKey + string.Empty + (j + 1)) > 0)
			{
				groupCoin[j].transform.parent.gameObject.SetActive(false);
			}
			else
			{
				groupCoin[j].transform.parent.gameObject.SetActive(true);
			}
		}
		// Marks the slot equal to the stored in-use value; 0 marks the default look.
		for (int k = 0; k < 4; k++)
		{
			if (k == DecorateSubwayData.GetImageUse(nameKey))
			{
				check[k].SetActive(true);
			}
			else
			{
				check[k].SetActive(false);
			}
		}
	}

	public Sprite LoadSprite(string name)
	{
		Sprite value = null;
		try
		{
			// Same lookup as ClickDecorateSubway.LoadSprite: an unknown name or any exception
			// gives null.
			GameSetting.listSubway.TryGetValue(name, out value);
		}
		catch (Exception)
		{
		}
		return value;
	}

	private void ScaleImageBuyDone(Image img)
	{
		// Pops the bought item's image up to 1.2 scale over 0.2 seconds and then back. Estimated
		// time keeps the tween running when the time scale is zero.
		LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(useEstimatedTime: true).setOnComplete((Action)delegate
		{
			LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(useEstimatedTime: true);
		});
	}

	public void ClickUseItem(int idItem)
	{
		// The pick takes effect at once and the popup stays open.
		switch (_typeName)
		{
		case Decorate_Type.LeftCounter:
			CheckItemToUse(idItem, _leftCounter, DecorateSubwayData._nameCandy, DecorateSubwayData._nameCandy);
			break;
		case Decorate_Type.RightCounter:
			CheckItemToUse(idItem, _rightCounter, DecorateSubwayData._nameBox, DecorateSubwayData._nameBox);
			break;
		case Decorate_Type.Table:
			CheckItemToUse(idItem, _table, DecorateSubwayData._nameTable, DecorateSubwayData._nameTable);
			break;
		case Decorate_Type.Flower:
			CheckItemToUse(idItem, _flower, DecorateSubwayData._nameTree, DecorateSubwayData._nameTree);
			break;
		case Decorate_Type.Machine:
			CheckItemToUse(idItem, _machine, DecorateSubwayData._nameMachine, DecorateSubwayData._nameMachine);
			break;
		}
	}

	private void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
	{
		switch (id)
		{
		// Id 0 restores the default look: sprite nameImageLoad+"0" if it exists, otherwise the
		// image is hidden. Either way, 0 is stored as the in-use value.
		case 0:
			if (LoadSprite(nameImageLoad + id) != null)
			{
				obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
			}
			else
			{
				obj.GetComponent<Image>().enabled = false;
			}
			for (int l = 0; l < 4; l++)
			{
				if (l == 0)
				{
					check[l].SetActive(true);
					DecorateSubwayData.SetImageUse(nameKey, 0);
				}
				else
				{
					check[l].SetActive(false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		{
			// Ids 1 to 3 apply only to owned items; picking an unowned item returns with no
			// change. Other ids do nothing.
			if (DecorateSubwayData.GetValues(nameKey + id) <= 0)
			{
				return;
			}
			obj.GetComponent<Image>().enabled = true;
			obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
			for (int k = 0; k < 4; k++)
			{
				if (k == id)
				{
					check[k].SetActive(true);
					// Stores the choice, which ClickDecorateSubway.CheckItemToUse and
					// LoadInforItem read back.
					DecorateSubwayData.SetImageUse(nameKey, k);
				}
				else
				{
					check[k].SetActive(false);
				}
			}
			break;
		}
		}
	}

	private int GetIDPN()
	{
		if ((bool)FoodManage.instance)
		{
			return _typeName.GetHashCode();
		}
		if ((bool)FoodManager8.intance)
		{
			return _typeName.GetHashCode() + 5;
		}
		if ((bool)FoodManage4.instance)
		{
			return _typeName.GetHashCode() + 10;
		}
		if ((bool)FoodManage1.instance)
		{
			return _typeName.GetHashCode() + 15;
		}
		if ((bool)FoodManage2.instance)
		{
			return _typeName.GetHashCode() + 20;
		}
		if ((bool)FoodManager7.intance)
		{
			return _typeName.GetHashCode() + 25;
		}
		if ((bool)FoodManager6.instance)
		{
			return _typeName.GetHashCode() + 30;
		}
		if ((bool)FoodManager5.instance)
		{
			return _typeName.GetHashCode() + 35;
		}
		return 0;
	}

	public void UpdateCoinGem()
	{
		// Shows the current balances; OnEnable calls this on each opening.
		txtCoin.text = GameConstan.GetCoin().ToString();
		txtGem.text = GameConstan.GetGem().ToString();
	}
}
