/*
 * Runs the upgrade confirmation popup for one shop item. It pops the panel open; Upgrade then
 * spends coins and gems to raise that item's level by one, up to 3, and saves the level through
 * CakeShopData. If the player cannot pay, the conversion popup from DragProductUpgrade8 is shown
 * instead. When isBuyConvert is set, the purchase goes through without charging here and the flag
 * is cleared. On success the method refreshes the top bar, records the upgrade for analytics, and
 * walks UpgradeManage's product list: the upgraded tile pulses and gets a star effect, while every
 * other tile refreshes its state.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.MiniJSON;
using I2.Loc;
using DG.Tweening;

public class SetInforProduct8 : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently enabled popup.
    /// </summary>
    public static SetInforProduct8 instance;
    public Product_Type8 _typeName;
    /// <summary>
    /// The new cook time saved by the pan and cream machine upgrades; the other item types ignore
    /// it.
    /// </summary>
    public int setNew;
    /// <summary>
    /// The coin and gem costs; both must be covered unless the purchase runs on a conversion.
    /// </summary>
    public int _price;
    public int _priceGem;
    /// <summary>
    /// Reset on each enable and set by the switch in Upgrade. It decides between playing the
    /// success effects and re-enabling the button.
    /// </summary>
    bool buySuccessful;
    public Text nameItem;
    /// <summary>
    /// Matched against idProduct of UpgradeManage's product tiles to find which tile plays the
    /// effect.
    /// </summary>
    public int idProductItem;
    [SerializeField] GameObject bgBlack;
    [SerializeField] GameObject panelObject;
    public Button btnUprgade;

    /// <summary>
    /// Supplies the conversion popup and the isBuyConvert flag, which lets a purchase through
    /// without enough coins or gems.
    /// </summary>
    public DragProductUpgrade8 dragProduct;

    void OnEnable()
    {
		instance = this;
		btnUprgade.enabled = true;

		buySuccessful=false;
		this.transform.localScale = Vector3.one;
		// The panel starts at zero scale, overshoots to startScale with OutBack, then settles at
		// realScale. SetUpdate(true) keeps both steps running when timeScale is zero.
		panelObject.transform.localScale = Vector3.zero;
		bgBlack.SetActive(true);
		panelObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate (true).OnComplete(delegate {
			panelObject.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate (true);});
    }

    public void Upgrade()
    {
		// The button is disabled first so a second tap cannot buy twice while the popup closes. It
		// is turned back on only when the purchase fails, or on the next OnEnable.
		btnUprgade.enabled = false;
		SoundManager.instance.SoundButtonClick();
		int numReturn = 0;
		// Closing starts before the outcome is known, so the popup closes whether the buy
		// succeeds, fails or hits the level cap.
		Closed();
		switch(_typeName)
        {
            case Product_Type8.PanCake:
			// At level 3 the method returns at once: nothing is charged, and the button stays
			// disabled until the popup is enabled again.
			if(GameSetting.Round_Pan_Num == 3)
				return;
			// && binds tighter than ||, so a set isBuyConvert alone lets the purchase through. For
			// example, with 50 coins against a price of 100 and the flag set, the level still
			// rises.
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				GameSetting.Round_Pan_Num++;
				CakeShopData.SetValues("PanVanillaUp", GameSetting.Round_Pan_Num);
				// The cook time is written both to storage and to the live field, so the running
				// game uses it without reloading.
				CakeShopData.SetValues("TimeVanilla", setNew);
				CakeShopData.TimeVanilla = setNew;
				// A purchase paid by conversion is not charged again here. The flag is cleared so
				// the next purchase must pay.
				if(!dragProduct.isBuyConvert)	
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = GameSetting.Round_Pan_Num;
			}
			else
			{
				// Without enough coins or gems, buySuccessful stays false and the button is
				// re-enabled after the switch.
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.PanCanolli:
			if(GameSetting.Square_Pan_Num == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				GameSetting.Square_Pan_Num++;
				CakeShopData.SetValues("PanCanolli", GameSetting.Square_Pan_Num);
				CakeShopData.SetValues("TimeCanolli", setNew);
				CakeShopData.TimeCanolli = setNew;
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = GameSetting.Round_Pan_Num;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.DishCake:
			// The dish and topping cases follow the same pattern, each keyed to its own level and
			// save name, but they save no cook time.
			if(GameSetting.Dish_Bugger_Num == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert )
			{
				GameSetting.Dish_Bugger_Num++;
				CakeShopData.SetValues("DishCakeUp", GameSetting.Dish_Bugger_Num);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = GameSetting.Dish_Bugger_Num;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.DishCanolli:
			if(GameSetting.Dish_Hotdog_Num == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				GameSetting.Dish_Hotdog_Num++;
				CakeShopData.SetValues("DishCanolliUp", GameSetting.Dish_Hotdog_Num);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = GameSetting.Dish_Hotdog_Num;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.Vanilla:
			if(CakeShopData.VanillaUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.VanillaUp++;
				CakeShopData.SetValues("VanillaUp", CakeShopData.VanillaUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.VanillaUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.Canolli:
			if(CakeShopData.CanolliUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.CanolliUp++;
				CakeShopData.SetValues("CanolliUp", CakeShopData.CanolliUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.CanolliUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.ChocolateIcing:
			if(CakeShopData.ChocolateIcingUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.ChocolateIcingUp++;
				CakeShopData.SetValues("ChocolateIcingUp", CakeShopData.ChocolateIcingUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.ChocolateIcingUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}	
            break;
            case Product_Type8.Strawberry:
			if(CakeShopData.StrawBerryUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.StrawBerryUp++;
				CakeShopData.SetValues("StrawBerryUp", CakeShopData.StrawBerryUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.StrawBerryUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.WhiteIcing:
			if(CakeShopData.WhiteUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.WhiteUp++;
				CakeShopData.SetValues("WhiteUp", CakeShopData.WhiteUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.WhiteUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
             break;
            case Product_Type8.PinkIcing:
			if(CakeShopData.PinkUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.PinkUp++;
				CakeShopData.SetValues("PinkUp", CakeShopData.PinkUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.PinkUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.ChocolateFlake:
			if(CakeShopData.ChocolateFlakeUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.ChocolateFlakeUp++;
				CakeShopData.SetValues("ChocolateFlakeUp", CakeShopData.ChocolateFlakeUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.ChocolateFlakeUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
             break;
            case Product_Type8.Cream:
			if(CakeShopData.CreamUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.CreamUp++;
				CakeShopData.SetValues("CreamUp", CakeShopData.CreamUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.CreamUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.Blueburry:
			if(CakeShopData.BlueBurryUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
			{
				CakeShopData.BlueBurryUp++;
				CakeShopData.SetValues("BlueBurryUp", CakeShopData.BlueBurryUp);
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.BlueBurryUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
            break;
            case Product_Type8.CreamMachine:
			if(CakeShopData.CreamMachineUp == 3)
				return;
			if(GameConstan.GetCoin()>=_price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert )
			{
				CakeShopData.CreamMachineUp++;
				CakeShopData.SetValues("CreamMachineUp", CakeShopData.CreamMachineUp);
				// Like the pans, the cream machine also saves a new cook time.
				CakeShopData.SetValues("TimeCream", setNew);
				CakeShopData.TimeCream = setNew;
				if(!dragProduct.isBuyConvert)
				{
					GameConstan.BuyUpgrade(_price, _priceGem, true);
				}
				else
				{
					dragProduct.isBuyConvert = false;
				}
				buySuccessful = true;
				numReturn = CakeShopData.CreamMachineUp;
			}
			else
			{
				dragProduct.ShowConvertPopup();
			}
              break;
        }

		if(buySuccessful)
		{
			// Refreshes the displayed balances and the upgrade indicator after the spend.
			TopBarMap.instance.updateCoinGem ();
			TopBarMap.instance.CheckUpgrade ();

			UnityAnalyticsManager.Upgrade_made(2);
			// Every product tile is visited: the matching one raises its grade and plays the
			// effect, and every other tile only refreshes its state. The recommendation display is
			// updated after the loop.
			for(int i=0; i < UpgradeManage.intance.productUpgrade8.Length; i++)
			{
				if(UpgradeManage.intance.productUpgrade8[i].idProduct == idProductItem)
				{
					UpgradeManage.intance.productUpgrade8[i].updateGrade();

					GameObject a = UpgradeManage.intance.productUpgrade8[i].gameObject; 

					// A temporary Canvas with override sorting at order 2 lifts the tile above its
					// neighbours during the effect; the Canvas is removed when the effect ends.
					a.AddComponent<Canvas>();
					a.GetComponent<Canvas>().overrideSorting = true;
					a.GetComponent<Canvas>().sortingOrder = 2;

					// isEffectUpgrade stays true until the delayed call clears it, about 1.6
					// seconds later: 0.3 plus 0.3 plus 1.
					UpgradeManage.isEffectUpgrade = true;
					// The tile grows to 1.2 over 0.3 seconds and shrinks back over 0.3 seconds. A
					// star effect is then spawned 20 units above the tile's centre and removed
					// after one more second.
					LeanTween.scale(a, new Vector3(1.2f, 1.2f, 1.0f), 0.3f).setUseEstimatedTime (true).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
						LeanTween.scale(a, Vector3.one, 0.3f).setUseEstimatedTime (true).setOnComplete(() => {						
							GameObject starUpgrade = Instantiate(UIUpgradeHandle.Instance.FxUpgradeItem, Vector3.one, Quaternion.identity) as GameObject;
							starUpgrade.transform.parent = a.transform;
							starUpgrade.transform.localScale = Vector3.one;
							starUpgrade.transform.localPosition = new Vector3(0, 20, 0);
							starUpgrade.SetActive(true);
							SoundManager.instance.Sound_Open_Gift();
							DOVirtual.DelayedCall(1f, delegate{
								Destroy(starUpgrade);
								Destroy(a.GetComponent<Canvas>());
								UpgradeManage.isEffectUpgrade = false;
							});
						});
					});
				}
				else
				{	
					UpgradeManage.intance.productUpgrade8[i].updateState();
				}
			}
			 UpgradeManage.intance.updateRecomentShow ();
		}
		else
		{
			btnUprgade.enabled = true;
		}
    }

    public void Closed()
    {
        bgBlack.SetActive(false);
		// The dim background is hidden at once. The panel shrinks to endScale, and only then is
		// the whole popup deactivated; SetUpdate(true) lets this also run at zero timeScale.
		panelObject.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate (true).OnComplete(delegate {
			this.gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
    }

	public void gemPopupShow ()
	{
		// Delegates to GameSetting to open the gem popup.
		GameSetting.gemPopupShow();
	}

	public void coinsPopupShow()
	{
		
		GameSetting.gemPopupShow();
	}
	bool OnCaculateCoinUpgrade()
	{
		int coin = GameConstan.GetCoin();
		int gem = GameConstan.GetGem();
		int valueGemActive = (gem - _priceGem) * GameConstan.exchangeRate;
		int valueGemSub = GameConstan.GemsForCoins(_price -coin);
		if(GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem)
		{
			GameConstan.BuyUpgrade(_price, _priceGem, true);
			return true;
		}
		else if((coin + valueGemActive) >= _price)
		{
			GameConstan.BuyUpgrade(coin, valueGemSub + _priceGem, true);
			return true;
		}
		return false;
	}
}
