/*
 * Runs the decoration popup for one spot type. When enabled, it animates in, fills three item
 * slots with thumbnails and prices from the shared DecorateCakeData arrays, marks the item in use
 * and shows the balances. A direct buy charges coins and gems; when coins are short, a conversion
 * popup's button finishes the buy through BuySuccess. Both paths flag the item owned, save a Dem2
 * wait-time key, log analytics, refresh the spot through ClickDecorateCake.instance and close.
 * _typeName must be set before enabling, as ClickDecorateCake does.
 */
using DG.Tweening;
using GameSupport;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DecorateCake : MonoBehaviour
{
    public static DecorateCake instance;
    /// <summary>
    /// Chosen by ClickDecorateCake before activation. It selects the data key, sprite prefix and
    /// scene object used by every action here.
    /// </summary>
    public Decorate_Type _typeName;

    [SerializeField]
    private Image imgBlack;
    /// <summary>
    /// The price arrays use slots 0 to 2 for items 1 to 3. check has four entries, where index 0
    /// means the default look and 1 to 3 are the items.
    /// </summary>
    public Image[] ListImageItem;
    public Text[] txtPriceCoin;
    public Text[] txtPriceGem;
    public GameObject[] groupCoin;
    public GameObject[] groupGem;
    public GameObject[] check;

    /// <summary>
    /// Placed-decoration objects. Purchases rely on child 0 holding a ClickDecorateCake and child 1
    /// a CountTimeDecorate.
    /// </summary>
    public GameObject _leftCounter;
    public GameObject _rightCounter;
    public GameObject _table;
    public GameObject _flower;
    public GameObject _machine;
    
    private string nameImage;

    public GameObject popupBuyTime;

    private bool isLock;

    /// <summary>
    /// Resets the scale and makes the overlay transparent. The popup then pops to startScale with
    /// OutBack, settles to realScale and fades the overlay in. SetUpdate(true) runs the tweens on
    /// unscaled time, so they still play when timeScale is zero.
    /// </summary>
    private void OnEnable()
    {
        instance = this;
        transform.localScale = Vector3.one;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => 
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
        CreatListItem();
        UpdateCoinGem();

        SoundManager.instance.SoundButtonClick();
    }

    void Start()
    {

    }


    /// <summary>
    /// The overlay hides at once, but the popup deactivates only when the shrink tween completes.
    /// </summary>
    public void Close()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    /// <summary>
    /// Uses thumbnail prefixes such as "chair", which differ from the placed-sprite prefixes used
    /// by ClickBuyItem and ClickUseItem.
    /// </summary>
    public void CreatListItem()
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                LoadInforItem(DecorateCakeData._nameCrown, DecorateCakeData._nameCrown);
                break;
            case Decorate_Type.RightCounter:
                LoadInforItem(DecorateCakeData._nameBag, DecorateCakeData._nameBag);

                break;
            case Decorate_Type.Table:
                LoadInforItem(DecorateCakeData._nameTable, "chair");
                break;
            case Decorate_Type.Flower:
                LoadInforItem(DecorateCakeData._nameFlower, "flow");
                break;
            case Decorate_Type.Machine:
                LoadInforItem(DecorateCakeData._nameMachine, "pic");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// indexItem is 1-based (1 to 3), because CheckPriceItem reads the price arrays at index - 1.
    /// </summary>
    public void ClickBuyItem(int indexItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckPriceItem(indexItem, DecorateCakeData._nameCrown, _leftCounter, DecorateCakeData._nameCrown);
                break;
            case Decorate_Type.RightCounter:
                CheckPriceItem(indexItem, DecorateCakeData._nameBag, _rightCounter, DecorateCakeData._nameBag);
                break;
            case Decorate_Type.Table:
                CheckPriceItem(indexItem, DecorateCakeData._nameTable, _table, "table");
                break;
            case Decorate_Type.Flower:
                CheckPriceItem(indexItem, DecorateCakeData._nameFlower, _flower, "flower");
                break;
            case Decorate_Type.Machine:
                CheckPriceItem(indexItem, DecorateCakeData._nameMachine, _machine, "picture");
                break;
            default:
                break;
        }
        SoundManager.instance.SoundButtonClick();
    }
	public ConvertDecorate PopupConvert;
    public Button btnBuyConvert;

    public Text txtCoin;
    public Text txtGem;
    /// <summary>
    /// If coins are short, the conversion popup offers all current coins plus the shortfall divided
    /// by exchangeRate in gems, rounded up, plus the item's gem price. Example: price 1005, balance
    /// 400, rate 10 and no gem price give 400 coins and 61 gems. Old listeners are cleared, so the
    /// button buys only this item.
    /// If coins suffice but gems don't, the IAP confirm opens and nothing is charged.
    /// </summary>
    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
    {
		if (GameConstan.GetCoin () < DecorateCakeData.PriceCoin [index - 1]) {
			int coinConvert = GameConstan.GetCoin ();
			int gemConvert = GameConstan.GemsForCoins(DecorateCakeData.PriceCoin [index - 1] - GameConstan.GetCoin ()) + DecorateCakeData.PriceGem[index - 1];
			PopupConvert.txtCoin.text = coinConvert.ToString ();
			PopupConvert.txtGem.text = gemConvert.ToString ();
			btnBuyConvert.onClick.RemoveAllListeners ();
			btnBuyConvert.onClick.AddListener (() => {
				BuySuccess (index,
								nameKey,
								obj,
								nameImage,
								coinConvert,
								gemConvert);
				PopupConvert.Close ();
			});
			PopupConvert.gameObject.SetActive (true);
		} else {
			if (GameConstan.GetGem() < DecorateCakeData.PriceGem[index - 1])
			{
				GameSetting.ShowConfirmIAP (true);
                IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
                return;
			}
			// Both prices are charged, and a zero price charges nothing. Gem amounts go through
			// the whisk logging calls, coin amounts through the coin calls.
			GameConstan.AddCoin (-DecorateCakeData.PriceCoin [index - 1], true);
			GameConstan.AddGem (-DecorateCakeData.PriceGem [index - 1], true);
			ChangeLogHelper.AddChangeLog (EVENT_NAME.BUY_DECORATE, -DecorateCakeData.PriceGem [index - 1], _typeName.ToString (), string.Empty);
			MyFirebaseTracking.WhiskChange (EVENT_NAME.BUY_DECORATE, _typeName.ToString (), null, -DecorateCakeData.PriceGem [index - 1]);
			MyFirebaseTracking.CoinChange (EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString (), null, -DecorateCakeData.PriceCoin [index - 1]);
            UnityAnalyticsManager.Coin_spending_customization(DecorateCakeData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending_customization(DecorateCakeData.PriceGem[index - 1]);
            UnityAnalyticsManager.Coin_spending(DecorateCakeData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending(DecorateCakeData.PriceGem[index - 1]);
            UnityAnalyticsManager.Decoration_made(2);
            // Owned flag key is nameKey plus the index, so item 2 becomes nameKey+"2". This is the
            // key ClickDecorateCake's GetValues checks read.
            DecorateCakeData.SetValues (nameKey + string.Empty + index, 1);
			obj.SetActive (true);

			obj.GetComponent<Image> ().enabled = true;
			obj.GetComponent<Image> ().sprite = LoadSprite (nameImage + string.Empty + index);
			txtPriceCoin [index - 1].transform.parent.gameObject.SetActive (false);

			string _path = nameKey + string.Empty + index;
			// Stores the current time plus TimeWait hours as a string under Dem2+key.
			// ClickDecorateCake treats the key's presence as a pending timer and counts the bonus
			// only once SupportDecorate reports it finished.
			DataSyncUtils.SetString ("Dem2" + _path, DateTime.Now.AddHours (DecorateCakeData.TimeWait [index - 1]).ToString ());;
			// Child 1's countdown gets the key without the Dem2 prefix, and child 0's button is
			// moved to its owned position.
			obj.transform.GetChild (1).gameObject.SetActive (true);
			obj.transform.GetChild (1).GetComponent<CountTimeDecorate> ().nameKey = _path;
			obj.transform.GetChild (0).GetComponent<ClickDecorateCake> ().SetPositionButtonDecorate ();

			groupGem [index - 1].SetActive (false);
			groupCoin [index - 1].SetActive (false);
			ScaleImageBuyDone (ListImageItem [index - 1]);

			// index is 1-based here, so check[index] lines up with the item, and check[0] stays
			// the default slot.
			for (int i = 0; i < 4; i++) {
				if (i == index) {
					check [i].SetActive (true);
				} else {
					check [i].SetActive (false);
				}
			}

			SoundManager.instance.Sound_Buy_Decorate ();
			// Re-evaluates whichever spot ClickDecorateCake.instance holds, so the timer icon and
			// sprite reflect the new purchase.
			ClickDecorateCake.instance.RefeshItem ();
			DecorateCakeData.AddLevelDecorate (1);
			Close ();
		}
    }

	/// <summary>
	/// Completes a converted purchase. coin and gem are the amounts shown in the conversion popup,
	/// not the item prices. They are re-checked against the balances at click time; if either is
	/// short, the IAP confirm opens instead. Otherwise the steps match the direct branch of
	/// CheckPriceItem.
	/// </summary>
	public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage,int coin, int gem)
	{
		if (GameConstan.GetCoin () >= coin && GameConstan.GetGem () >= gem) {
			GameConstan.AddCoin (-coin, true);
			GameConstan.AddGem (-gem, true);
			ChangeLogHelper.AddChangeLog (EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString (), string.Empty);
			MyFirebaseTracking.WhiskChange (EVENT_NAME.BUY_DECORATE, _typeName.ToString (), null, -gem);
			MyFirebaseTracking.CoinChange (EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString (), null, -coin);
            UnityAnalyticsManager.Coin_spending_customization(coin);
            UnityAnalyticsManager.Whisk_spending_customization(gem);
            UnityAnalyticsManager.Coin_spending(coin);
            UnityAnalyticsManager.Whisk_spending(gem);
            UnityAnalyticsManager.Decoration_made(2);
            DecorateCakeData.SetValues (nameKey + string.Empty + index, 1);
			obj.SetActive (true);


			obj.GetComponent<Image> ().enabled = true;
			obj.GetComponent<Image> ().sprite = LoadSprite (nameImage + string.Empty + index);
			txtPriceCoin [index - 1].transform.parent.gameObject.SetActive (false);

			string _path = nameKey + string.Empty + index;
			DataSyncUtils.SetString ("Dem2" + _path, DateTime.Now.AddHours (DecorateCakeData.TimeWait [index - 1]).ToString ());;
			obj.transform.GetChild (1).gameObject.SetActive (true);
			obj.transform.GetChild (1).GetComponent<CountTimeDecorate> ().nameKey = _path;
			obj.transform.GetChild (0).GetComponent<ClickDecorateCake> ().SetPositionButtonDecorate ();

			groupGem [index - 1].SetActive (false);
			groupCoin [index - 1].SetActive (false);
			ScaleImageBuyDone (ListImageItem [index - 1]);

			for (int i = 0; i < 4; i++) {
				if (i == index) {
					check [i].SetActive (true);
				} else {
					check [i].SetActive (false);
				}
			}

			SoundManager.instance.Sound_Buy_Decorate ();
			ClickDecorateCake.instance.RefeshItem ();
			DecorateCakeData.AddLevelDecorate (1);
			Close ();
		} else {
			GameSetting.ShowConfirmIAP (true);
		}
	}

    /// <summary>
    /// Sets the thumbnails for items 1 to 3 from nameImage+1 to 3. A zero coin price shows the gem
    /// group, and a zero gem price shows the coin group. An owned item hides its whole price row
    /// through the coin group's parent. The check marks follow the stored in-use index, where 0 is
    /// the default.
    /// </summary>
    public void LoadInforItem(string nameKey, string nameImage)
    {
        for (int i = 0; i < 3; i++)
        {
            ListImageItem[i].sprite = LoadSprite(nameImage + string.Empty + (i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            if (DecorateCakeData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = DecorateCakeData.PriceGem[i].ToString();
            }
            if (DecorateCakeData.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = DecorateCakeData.PriceCoin[i].ToString();
            }
            // With both prices zero, the previous branch has already shown the coin group with
            // "0"; this replaces the text with Free.
            if (DecorateCakeData.PriceGem[i] == 0 && DecorateCakeData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(true);

                txtPriceCoin[i].text = "Free";
            }
            if (DecorateCakeData.GetValues(nameKey + string.Empty + (i + 1)) > 0)
            {
                groupCoin[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                groupCoin[i].transform.parent.gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < 4; i++)
        {
            if (i == DecorateCakeData.GetImageUse(nameKey))
            {
                check[i].SetActive(true);
            }
            else
            {
                check[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns null when the name is not in GameSetting.listCake; any exception also gives null.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            GameSetting.listCake.TryGetValue(name, out sprite);
        }
        catch (Exception)
        {
        }
        return (sprite);
    }

    /// <summary>
    /// Pulses the image to 1.2 over 0.2 s and back to 1 over 0.2 s. setUseEstimatedTime(true) keeps
    /// it running regardless of timeScale.
    /// </summary>
    void ScaleImageBuyDone(Image img)
    {
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }

    /// <summary>
    /// idItem is 0 to 3, where 0 selects the default look for the current type.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(idItem, _leftCounter, DecorateCakeData._nameCrown, DecorateCakeData._nameCrown);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(idItem, _rightCounter, DecorateCakeData._nameBag, DecorateCakeData._nameBag);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(idItem, _table, DecorateCakeData._nameTable, "table");
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(idItem, _flower, DecorateCakeData._nameFlower, "flower");
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(idItem, _machine, DecorateCakeData._nameMachine, "picture");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// For id 0, shows sprite nameImageLoad+0, or hides the image when no such sprite exists, and
    /// stores 0 as in use. For ids 1 to 3, it acts only on owned items; an unowned one leaves the
    /// selection untouched. The stored index is what ClickDecorateCake reads to choose the placed
    /// sprite. Other ids do nothing.
    /// </summary>
    void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
    {
        switch (id)
        {
            case 0:
                if (LoadSprite(nameImageLoad + id) == null)
                {
                    obj.GetComponent<Image>().enabled = false;

                }
                else
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);

                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        check[i].SetActive(true);
                        DecorateCakeData.SetImageUse(nameKey, 0);
                    }
                    else
                    {
                        check[i].SetActive(false);
                    }
                }
                break;
            case 1:
            case 2:
            case 3:
                if (DecorateCakeData.GetValues(nameKey + id) > 0)
                {
                    obj.GetComponent<Image>().enabled = true;
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == id)
                        {
                            check[i].SetActive(true);
                            DecorateCakeData.SetImageUse(nameKey, i);
                        }
                        else
                        {
                            check[i].SetActive(false);
                        }
                    }
                }
                else
                    return;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the type's hash code plus an offset of 5 per manager, checked in a fixed order, so
    /// the first existing instance wins. Example: FoodManage4 present gives the hash plus 10.
    /// Returns 0 when no manager exists.
    /// </summary>
    private int GetIDPN()
    {
        if (FoodManage.instance)
        {
            return _typeName.GetHashCode();
        }
        if (FoodManager8.intance)
        {
            return _typeName.GetHashCode() + 5;
        }
        if (FoodManage4.instance)
        {
            return _typeName.GetHashCode() + 10;
        }
        if (FoodManage1.instance)
        {
            return _typeName.GetHashCode() + 15;
        }
        if (FoodManage2.instance)
        {
            return _typeName.GetHashCode() + 20;
        }
        if (FoodManager7.intance)
        {
            return _typeName.GetHashCode() + 25;
        }
        if (FoodManager6.instance)
        {
            return _typeName.GetHashCode() + 30;
        }
        if (FoodManager5.instance)
        {
            return _typeName.GetHashCode() + 35;
        }
        return 0;
    }

    /// <summary>
    /// Shows the balances as they are when called; OnEnable calls it each time the popup opens.
    /// </summary>
    public void UpdateCoinGem()
    {
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }
}
