/*
 * Runs the decoration shop popup for the spot type held in _typeName, using prices that
 * ClickDecoratePizza has just loaded into DecoratePizzaData. Opening it animates it in and fills
 * three item slots with sprites, prices, owned state and a check mark on the item shown now. A buy
 * either opens a coin-to-gem conversion popup, prompts for an in-app purchase, or pays. Paying
 * records ownership, writes the build end time, starts the spot's timer and refreshes the spot.
 * ClickUseItem changes which owned item, or the default look, the spot displays.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class DecoratePizza : MonoBehaviour
{
	public static DecoratePizza instance;

	[SerializeField]
	private Image imgBlack;

	public Image[] ListImageItem;

	public Text[] txtPriceCoin;

	public Text[] txtPriceGem;

	public GameObject[] groupCoin;

	public GameObject[] groupGem;

	public GameObject[] check;

	public GameObject _leftCounter;

	public GameObject _rightCounter;

	public GameObject _table;

	public GameObject _flower;

	public GameObject _machine;

	private string nameImage;

	public Decorate_Type _typeName;

	public GameObject popupBuyTime;

	public ConvertDecorate PopupConvert;

	public Button btnBuyConvert;

	private bool isLock;

	public Text txtCoin;

	public Text txtGem;

	/// <summary>
	/// Sets instance, resets the scale and fades the dark overlay in from transparent. The tweens
	/// use independent update so they still play when the game's time scale is paused.
	/// </summary>
	private void OnEnable()
	{
		instance = this;
		base.transform.localScale = Vector3.one;
		imgBlack.gameObject.SetActive(true);
		GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
		base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
				imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
			});
		CreatListItem();
		UpdateCoinGem();
		SoundManager.instance.SoundButtonClick();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Hides the overlay at once, but deactivates the popup only after the shrink tween ends.
	/// </summary>
	public void Close()
	{
		imgBlack.gameObject.SetActive(value: false);
		base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			base.gameObject.SetActive(value: false);
		});
		SoundManager.instance.SoundButtonClosed();
	}

	/// <summary>
	/// Table and Flower slots take their sprites from the "chair" and "plant" prefixes. The spot
	/// objects use the DecoratePizzaData names for those types.
	/// </summary>
	public void CreatListItem()
	{
		switch (_typeName)
		{
			case Decorate_Type.LeftCounter:
				LoadInforItem(DecoratePizzaData._nameDrink, DecoratePizzaData._nameDrink);
				break;
			case Decorate_Type.RightCounter:
				LoadInforItem(DecoratePizzaData._nameFood, DecoratePizzaData._nameFood);
				break;
			case Decorate_Type.Table:
				LoadInforItem(DecoratePizzaData._nameTable, "chair");
				break;
			case Decorate_Type.Flower:
				LoadInforItem(DecoratePizzaData._nameTree, "plant");
				break;
			case Decorate_Type.Machine:
				LoadInforItem(DecoratePizzaData._namePicture, DecoratePizzaData._namePicture);
				break;
		}
	}

	public void ClickBuyItem(int indexItem)
	{
		switch (_typeName)
		{
			case Decorate_Type.LeftCounter:
				CheckPriceItem(indexItem, DecoratePizzaData._nameDrink, _leftCounter, DecoratePizzaData._nameDrink);
				break;
			case Decorate_Type.RightCounter:
				CheckPriceItem(indexItem, DecoratePizzaData._nameFood, _rightCounter, DecoratePizzaData._nameFood);
				break;
			case Decorate_Type.Table:
				CheckPriceItem(indexItem, DecoratePizzaData._nameTable, _table, DecoratePizzaData._nameTable);
				break;
			case Decorate_Type.Flower:
				CheckPriceItem(indexItem, DecoratePizzaData._nameTree, _flower, DecoratePizzaData._nameTree);
				break;
			case Decorate_Type.Machine:
				CheckPriceItem(indexItem, DecoratePizzaData._namePicture, _machine, DecoratePizzaData._namePicture);
				break;
		}
		SoundManager.instance.SoundButtonClick();
	}

	/// <summary>
	/// The index is a slot from 1 to 3, so the price arrays are read at index - 1. The coin balance
	/// is checked first, then the gem balance, and paying happens only when both cover the price.
	/// </summary>
	public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
	{
		if (GameConstan.GetCoin() < DecoratePizzaData.PriceCoin[index - 1])
		{
			int coinConvert = GameConstan.GetCoin();
			// Offers to pay all current coins plus the shortfall converted to gems, rounded up, plus
			// the item's gem price. Example: price 500, balance 200 and exchange rate 10 give 30 gems.
			int gemConvert = GameConstan.GemsForCoins(DecoratePizzaData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecoratePizzaData.PriceGem[index - 1];
			PopupConvert.txtCoin.text = coinConvert.ToString();
			PopupConvert.txtGem.text = gemConvert.ToString();
			// Removing old listeners first means the confirm button runs only the offer built on
			// this click.
			btnBuyConvert.onClick.RemoveAllListeners();
			btnBuyConvert.onClick.AddListener(delegate
			{
				BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
				PopupConvert.Close();
			});
			PopupConvert.gameObject.SetActive(value: true);
		}
		else if (GameConstan.GetGem() < DecoratePizzaData.PriceGem[index - 1])
		{
			GameSetting.ShowConfirmIAP(isShowStore: true);
			IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
		}
		else
		{
			GameConstan.AddCoin(-DecoratePizzaData.PriceCoin[index - 1], true);
			GameConstan.AddGem(-DecoratePizzaData.PriceGem[index - 1], true);
			ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -DecoratePizzaData.PriceGem[index - 1], _typeName.ToString(), string.Empty);
			MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecoratePizzaData.PriceGem[index - 1]);
			MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecoratePizzaData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Coin_spending_customization(DecoratePizzaData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Whisk_spending_customization(DecoratePizzaData.PriceGem[index - 1]);
			UnityAnalyticsManager.Coin_spending(DecoratePizzaData.PriceCoin[index - 1]);
			UnityAnalyticsManager.Whisk_spending(DecoratePizzaData.PriceGem[index - 1]);
			UnityAnalyticsManager.Decoration_made(7);
			// Ownership is saved under the key plus the slot number, such as the key ending in 2
			// for slot 2. The same key, prefixed with "Dem7", stores the build end time as now
			// plus TimeWait hours.
			DecoratePizzaData.SetValues(nameKey + string.Empty + index, 1);
			obj.SetActive(value: true);
			obj.GetComponent<Image>().enabled = true;
			obj.GetComponent<Image>().sprite = LoadSprite(nameImage + string.Empty + index);
			txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(value: false);
			string text = nameKey + string.Empty + index;
			DataSyncUtils.SetString("Dem7" + text, DateTime.Now.AddHours(DecoratePizzaData.TimeWait[index - 1]).ToString());
			// Expects the spot object to have a CountTimeDecorate on child 1 and a
			// ClickDecoratePizza on child 0.
			obj.transform.GetChild(1).gameObject.SetActive(value: true);
			obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = text;
			obj.transform.GetChild(0).GetComponent<ClickDecoratePizza>().SetPositionButtonDecorate();
			groupGem[index - 1].SetActive(value: false);
			groupCoin[index - 1].SetActive(value: false);
			ScaleImageBuyDone(ListImageItem[index - 1]);
			// check has four entries, with entry 0 for the default look, so the bought slot's mark
			// is check[index] while the slot images are 0-based.
			for (int i = 0; i < 4; i++)
			{
				if (i == index)
				{
					check[i].SetActive(value: true);
				}
				else
				{
					check[i].SetActive(value: false);
				}
			}
			SoundManager.instance.Sound_Buy_Decorate();
			ClickDecoratePizza.instance.RefeshItem();
			DecoratePizzaData.AddLevelDecorate(1);
			Close();
		}
	}

	/// <summary>
	/// Runs when the conversion offer is confirmed. It checks both balances again, then charges the
	/// offered coin and gem amounts instead of the list prices. If either balance has fallen short,
	/// it opens the in-app purchase prompt.
	/// </summary>
	public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
	{
		if (GameConstan.GetCoin() >= coin && GameConstan.GetGem() >= gem)
		{
			GameConstan.AddCoin(-coin, true);
			GameConstan.AddGem(-gem, true);
			ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString(), string.Empty);
			MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -gem);
			MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -coin);
			UnityAnalyticsManager.Coin_spending_customization(coin);
			UnityAnalyticsManager.Whisk_spending_customization(gem);
			UnityAnalyticsManager.Coin_spending(coin);
			UnityAnalyticsManager.Whisk_spending(gem);
			UnityAnalyticsManager.Decoration_made(7);
			DecoratePizzaData.SetValues(nameKey + string.Empty + index, 1);
			obj.SetActive(value: true);
			obj.GetComponent<Image>().enabled = true;
			obj.GetComponent<Image>().sprite = LoadSprite(nameImage + string.Empty + index);
			txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(value: false);
			string text = nameKey + string.Empty + index;
			DataSyncUtils.SetString("Dem7" + text, DateTime.Now.AddHours(DecoratePizzaData.TimeWait[index - 1]).ToString());
			obj.transform.GetChild(1).gameObject.SetActive(value: true);
			obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = text;
			obj.transform.GetChild(0).GetComponent<ClickDecoratePizza>().SetPositionButtonDecorate();
			groupGem[index - 1].SetActive(value: false);
			groupCoin[index - 1].SetActive(value: false);
			ScaleImageBuyDone(ListImageItem[index - 1]);
			for (int i = 0; i < 4; i++)
			{
				if (i == index)
				{
					check[i].SetActive(value: true);
				}
				else
				{
					check[i].SetActive(value: false);
				}
			}
			SoundManager.instance.Sound_Buy_Decorate();
			ClickDecoratePizza.instance.RefeshItem();
			DecoratePizzaData.AddLevelDecorate(1);
			Close();
		}
		else
		{
			GameSetting.ShowConfirmIAP(isShowStore: true);
		}
	}

	/// <summary>
	/// For each slot, a zero coin price shows the gem price and a zero gem price shows the coin
	/// price. If both are zero, the coin group says "Free". If both are non-zero, neither group is
	/// changed here. Owned items hide the whole price area.
	/// </summary>
	public void LoadInforItem(string nameKey, string nameImage)
	{
		for (int i = 0; i < 3; i++)
		{
			ListImageItem[i].sprite = LoadSprite(nameImage + string.Empty + (i + 1));
		}
		for (int j = 0; j < 3; j++)
		{
			if (DecoratePizzaData.PriceCoin[j] == 0)
			{
				groupCoin[j].SetActive(value: false);
				groupGem[j].SetActive(value: true);
				txtPriceGem[j].text = DecoratePizzaData.PriceGem[j].ToString();
			}
			if (DecoratePizzaData.PriceGem[j] == 0)
			{
				groupCoin[j].SetActive(value: true);
				groupGem[j].SetActive(value: false);
				txtPriceCoin[j].text = DecoratePizzaData.PriceCoin[j].ToString();
			}
			if (DecoratePizzaData.PriceGem[j] == 0 && DecoratePizzaData.PriceCoin[j] == 0)
			{
				groupCoin[j].SetActive(value: true);
				txtPriceCoin[j].text = "Free";
			}
			if (DecoratePizzaData.GetValues(nameKey + string.Empty + (j + 1)) > 0)
			{
				groupCoin[j].transform.parent.gameObject.SetActive(value: false);
			}
			else
			{
				groupCoin[j].transform.parent.gameObject.SetActive(value: true);
			}
		}
		for (int k = 0; k < 4; k++)
		{
			if (k == DecoratePizzaData.GetImageUse(nameKey))
			{
				check[k].SetActive(value: true);
			}
			else
			{
				check[k].SetActive(value: false);
			}
		}
	}

	public Sprite LoadSprite(string name)
	{
		Sprite value = null;
		try
		{
			GameSetting.listPizza.TryGetValue(name, out value);
		}
		catch (Exception)
		{
		}
		return value;
	}

	private void ScaleImageBuyDone(Image img)
	{
		LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(useEstimatedTime: true).setOnComplete((Action)delegate
		{
			LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(useEstimatedTime: true);
		});
	}

	/// <summary>
	/// The id is 0 for the default look or 1 to 3 for an item slot; other values change nothing.
	/// </summary>
	public void ClickUseItem(int idItem)
	{
		switch (_typeName)
		{
			case Decorate_Type.LeftCounter:
				CheckItemToUse(idItem, _leftCounter, DecoratePizzaData._nameDrink, DecoratePizzaData._nameDrink);
				break;
			case Decorate_Type.RightCounter:
				CheckItemToUse(idItem, _rightCounter, DecoratePizzaData._nameFood, DecoratePizzaData._nameFood);
				break;
			case Decorate_Type.Table:
				CheckItemToUse(idItem, _table, DecoratePizzaData._nameTable, DecoratePizzaData._nameTable);
				break;
			case Decorate_Type.Flower:
				CheckItemToUse(idItem, _flower, DecoratePizzaData._nameTree, DecoratePizzaData._nameTree);
				break;
			case Decorate_Type.Machine:
				CheckItemToUse(idItem, _machine, DecoratePizzaData._namePicture, DecoratePizzaData._namePicture);
				break;
		}
	}

	private void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
	{
		switch (id)
		{
			case 0:
				// Default sprite 0 is shown when the name exists in listPizza, otherwise the spot
				// image is hidden. The default look is always saved as selected.
				if (LoadSprite(nameImageLoad + id) == null)
				{
					obj.GetComponent<Image>().enabled = false;
				}
				else
				{
					obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
				}
				for (int k = 0; k < 4; k++)
				{
					if (k == 0)
					{
						check[k].SetActive(value: true);
						DecoratePizzaData.SetImageUse(nameKey, 0);
					}
					else
					{
						check[k].SetActive(value: false);
					}
				}
				break;
			case 1:
			case 2:
			case 3:
				// Only an owned item can be selected. Choosing one shows its sprite, moves the
				// check mark and saves the choice.
				if (DecoratePizzaData.GetValues(nameKey + id) > 0)
				{
					obj.GetComponent<Image>().enabled = true;
					obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
					for (int j = 0; j < 4; j++)
					{
						if (j == id)
						{
							check[j].SetActive(value: true);
							DecoratePizzaData.SetImageUse(nameKey, j);
						}
						else
						{
							check[j].SetActive(value: false);
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Returns the type's underlying enum value plus an offset that grows by 5 for each manager in
	/// the order checked, from 0 up to 35. The first manager whose instance is not null decides the
	/// offset, and 0 is returned when none exists.
	/// </summary>
	private int GetIDPN()
	{
		if (FoodManage.instance != null)
		{
			return _typeName.GetHashCode();
		}
		if (FoodManager8.intance != null)
		{
			return _typeName.GetHashCode() + 5;
		}
		if (FoodManage4.instance != null)
		{
			return _typeName.GetHashCode() + 10;
		}
		if (FoodManage1.instance != null)
		{
			return _typeName.GetHashCode() + 15;
		}
		if (FoodManage2.instance != null)
		{
			return _typeName.GetHashCode() + 20;
		}
		if (FoodManager7.intance != null)
		{
			return _typeName.GetHashCode() + 25;
		}
		if (FoodManager6.instance != null)
		{
			return _typeName.GetHashCode() + 30;
		}
		if (FoodManager5.instance != null)
		{
			return _typeName.GetHashCode() + 35;
		}
		return 0;
	}

	/// <summary>
	/// Copies the current coin and gem balances into the popup's labels.
	/// </summary>
	public void UpdateCoinGem()
	{
		txtCoin.text = GameConstan.GetCoin().ToString();
		txtGem.text = GameConstan.GetGem().ToString();
	}
}
