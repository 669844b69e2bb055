/*
 * Runs the upgrade popup for one kitchen item. It scales in on enable. Upgrade closes it, checks
 * the item's level cap and both prices, raises and saves the level, then refreshes the top bar and
 * the upgrade list and plays a grow-and-star effect on the bought entry. _typeName chooses which
 * counter changes, and every branch follows the same steps. When funds fall short, the drag
 * product's conversion popup opens. When isBuyConvert is already set, the purchase goes through
 * with no charge and the flag is cleared.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SetInforProduct9 : MonoBehaviour 
{
	public static SetInforProduct9 instance;
	public Product_Type9 _typeName;
	/// <summary>
	/// Saved as the new cook or pour time for pans and the drink machine; the other product types
	/// do not use it.
	/// </summary>
	public int setNew;
	public int _price;
	public int _priceGem;
	/// <summary>
	/// Reset on every open so only the current Upgrade call can trigger the success path.
	/// </summary>
	bool buySuccessful = false;
	public Text nameItem;
	/// <summary>
	/// Matched against idProduct to find which entry of productUpgrade9 plays the upgrade effect.
	/// </summary>
	public int idProductItem;
	[SerializeField]
	GameObject buyCoin;
	[SerializeField]
	GameObject buyGem;
	[SerializeField]
	GameObject bgBlack;
	[SerializeField]
	GameObject panelObject;
	public Button btnUprgade;
	public DragProductUpgrade9 dragProduct;

	/// <summary>
	/// The panel scales from zero to startScale with an OutBack ease, then settles at realScale;
	/// SetUpdate(true) lets it animate while the time scale is zero.
	/// </summary>
	void OnEnable()
	{
		instance = this;
		btnUprgade.enabled = true;
		bgBlack.SetActive(true);
		buySuccessful = false;
		transform.localScale = Vector3.one;
		panelObject.transform.localScale = Vector3.zero;
		bgBlack.SetActive(true);
		panelObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate() { panelObject.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true); });
	}
	public void Upgrade()
	{
		// Disabled before anything else. It stays disabled after a success or a maxed item, and
		// only a failed buy outside the tutorial re-enables it.
		btnUprgade.enabled = false;
		SoundManager.instance.SoundButtonClick();
		int num = 0;
		string name = string.Empty;
		// Closing comes before every check, so the popup closes even when the item is already
		// maxed or the player cannot pay.
		Closed();
		switch (_typeName)
		{
			// Food Back
			case Product_Type9.WafflePan:
				// Level 3 is the cap for every type. The early return skips the refresh, and
				// buySuccessful stays false.
				if (GameSetting.Round_Pan_Num == 3) return; // Check full
				// Both prices must be covered at once; e.g. a price of 500 coins and 2 gems fails
				// with 600 coins and 1 gem, so the conversion popup opens.
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					GameSetting.Round_Pan_Num++;
					CreamData.SetValues("PanWaffle", GameSetting.Round_Pan_Num);
					// The new time goes both to storage and to the in-memory CreamData value, so
					// the running screen uses it immediately.
					CreamData.SetValues("TimeWaffle", setNew);
					CreamData.TimeWaffle = setNew;
					// A converted purchase is not charged again, and clearing the flag makes the
					// next purchase charge normally.
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else{
						dragProduct.isBuyConvert = false;
					}
					buySuccessful = true;
					// num and name are only used for TrackEvent on success.
					num = GameSetting.Round_Pan_Num;
					name = "Round Pan";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.CookiePan:
				if (GameSetting.Square_Pan_Num == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem)|| dragProduct.isBuyConvert)
				{
					GameSetting.Square_Pan_Num++;
					CreamData.SetValues("PanCookie", GameSetting.Square_Pan_Num);
					CreamData.SetValues("TimeCookie", setNew);
					CreamData.TimeCookie = setNew;
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					
					buySuccessful = true;
					num = GameSetting.Square_Pan_Num;
					name = "Square Pan";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.WaffleDish:
				if (GameSetting.Dish_Bugger_Num == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					GameSetting.Dish_Bugger_Num++;
					CreamData.SetValues("DishWaffle", GameSetting.Dish_Bugger_Num);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = GameSetting.Dish_Bugger_Num;
					name = "Dish Bun";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.CookieDish:
				if (GameSetting.Dish_Hotdog_Num == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					GameSetting.Dish_Hotdog_Num++;
					CreamData.SetValues("DishCookie", GameSetting.Dish_Hotdog_Num);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = GameSetting.Dish_Hotdog_Num;
					name = "Dish Hotdog";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			// Food Item
			case Product_Type9.Waffle:
				// Food items keep their level in CreamData rather than in GameSetting counts, with
				// the same cap of 3 and the same payment rule.
				if (CreamData.WaffleUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.WaffleUp++;
					CreamData.SetValues("WaffleUp", CreamData.WaffleUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.WaffleUp;
					name = "Bun";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.CookieDough:
				if (CreamData.CookieUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.CookieUp++;
					CreamData.SetValues("CookieUp", CreamData.CookieUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.CookieUp;
					name = "Hotdog";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.Sauce:
				if (CreamData.SauceUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.SauceUp++;
					CreamData.SetValues("SauceUp", CreamData.SauceUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.SauceUp;
					name = "Tomato";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.CreamWaffle:
				if (CreamData.CreamWaffleUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.CreamWaffleUp++;
					CreamData.SetValues("CreamWaffleUp", CreamData.CreamWaffleUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.CreamWaffleUp;
					name = "Ketchup";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.BeerMachine:
				if (CreamData.BeerMachineUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					// The drink machine is the only item level that also saves setNew, as
					// TimeBeer.
					CreamData.BeerMachineUp++;
					CreamData.SetValues("BeerMachineUp", CreamData.BeerMachineUp);
					CreamData.SetValues("TimeBeer", setNew);
					CreamData.TimeBeer = setNew;
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.BeerMachineUp;
					name = "Coke";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.Beer:
				if (CreamData.BeerUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.BeerUp++;
					CreamData.SetValues("BeerUp", CreamData.BeerUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.BeerUp;
					name = "Soda";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.Cherry:
				if (CreamData.CherryUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)	
				{
					CreamData.CherryUp++;
					CreamData.SetValues("CherryUp", CreamData.CherryUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.CherryUp;
					name = "Cheese";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.CreamCookie:
				if (CreamData.CreamCookieUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.CreamCookieUp++;
					CreamData.SetValues("CreamCookieUp", CreamData.CreamCookieUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.CreamCookieUp;
					name = "Lettuce";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.Chocolate:
				if (CreamData.ChocolateUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.ChocolateUp++;
					CreamData.SetValues("ChocolateUp", CreamData.ChocolateUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.ChocolateUp;
					name = "Machine";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
			case Product_Type9.Sprinkes:
				if (CreamData.SprinkesUp == 3) return; // Check full
				if ((GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem) || dragProduct.isBuyConvert)
				{
					CreamData.SprinkesUp++;
					CreamData.SetValues("SprinkesUp", CreamData.SprinkesUp);
					if(!dragProduct.isBuyConvert)
						GameConstan.BuyUpgrade(_price, _priceGem);
					else
						dragProduct.isBuyConvert = false;
					buySuccessful = true;
					num = CreamData.SprinkesUp;
					name = "Fried";
				}
				else
				{
					dragProduct.ShowConvertPopup();
				}
				break;
		}
		// Every success runs the same refresh, whichever branch raised the level.
		if (buySuccessful)
		{
			TrackEvent(name, _priceGem, _price, num);
			TopBarMap.instance.updateCoinGem();
			TopBarMap.instance.CheckUpgrade();
			UnityAnalyticsManager.Upgrade_made(9);
			// The entry matching idProductItem is regraded and animated; every other entry only
			// refreshes its state.
			for (int i = 0; i < UpgradeManage.intance.productUpgrade9.Length; i++)
            {
				if (UpgradeManage.intance.productUpgrade9[i].idProduct == idProductItem)
				{
					UpgradeManage.intance.productUpgrade9[i].updateGrade();
					GameObject item = UpgradeManage.intance.productUpgrade9[i].gameObject;
					// A temporary Canvas with override sorting order 2 lifts the entry above its
					// neighbours for the effect; it is destroyed along with the star.
					item.AddComponent<Canvas>();
					item.GetComponent<Canvas>().overrideSorting = true;
					item.GetComponent<Canvas>().sortingOrder = 2;
					// Stays true from the start of the effect until the cleanup 1 second after the
					// star appears.
					UpgradeManage.isEffectUpgrade = true;
					// Effect timeline: grow to 1.2 over 0.3 s, shrink back over 0.3 s, spawn the
					// star 20 units above the entry, then remove it after 1 s, about 1.6 s in all.
					LeanTween.scale(item, new Vector3(1.2f, 1.2f, 1), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
					 {
						 LeanTween.scale(item, Vector3.one, 0.3f).setUseEstimatedTime(true).setOnComplete(() =>
						 {
							 GameObject starUpgrade = Instantiate(UIUpgradeHandle.Instance.FxUpgradeItem, Vector3.one, Quaternion.identity) as GameObject;
							 starUpgrade.transform.parent = item.transform;
							 starUpgrade.transform.localScale = Vector3.one;
							 starUpgrade.transform.localPosition = new Vector3(0, 20, 0);
							 starUpgrade.SetActive(true);
							 SoundManager.instance.Sound_Open_Gift();
							 DOVirtual.DelayedCall(1.0f, () =>
							 {
								 Destroy(starUpgrade);
								 Destroy(item.GetComponent<Canvas>());
								 UpgradeManage.isEffectUpgrade = false;
							 });
						 });
					 });
                }
                else
                {
					UpgradeManage.intance.productUpgrade9[i].updateState();
				}
            }
			UpgradeManage.intance.updateRecomentShow();
		}
		else
		{
			// During the upgrade tutorial the button stays disabled even after a failed buy.
			if (!TutorialUpgrade.isTutorial)
				btnUprgade.enabled = true;
		}
	}
	void TrackEvent(string product, int price1, int price2, int upgradedLevel)
	{
	}
	/// <summary>
	/// The dark background hides at once. The panel shrinks to endScale over timeClose and then
	/// deactivates, using unscaled time, so OnEnable runs again on the next open.
	/// </summary>
	public void Closed()
	{
		bgBlack.SetActive(false);
		panelObject.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate() { gameObject.SetActive(false); });
		SoundManager.instance.SoundButtonClosed();
	}
	/// <summary>
	/// Delegates to GameSetting's gem popup.
	/// </summary>
	public void gemPopupShow()
	{
		GameSetting.gemPopupShow();
	}
	public void coinsPopupShow()
	{
		GameSetting.gemPopupShow();
	}
	bool OnCaculateCoinUpgrade()
	{
		var coinCanUse = GameConstan.GetCoin();
		var gemCanUse = GameConstan.GetGem();
		// Calculate the lack of price coin of items through gem 
		int gemPriceTransferCoinPrice = (gemCanUse - _priceGem) * GameConstan.exchangeRate;
		int coinPriceTransferGemPrice = GameConstan.GemsForCoins(_price - coinCanUse);
		// User can be to buy with gem and coins
		if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem)
		{
			GameConstan.BuyUpgrade(_price, _priceGem);
			return true;
		}
		else if (coinCanUse + gemPriceTransferCoinPrice >= _price)
		{
			GameConstan.BuyUpgrade(coinCanUse, coinPriceTransferGemPrice + _priceGem);
			return true;
		}
		else return false;
	}
}
