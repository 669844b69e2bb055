/*
 * Runs the seafood restaurant's decoration shop panel. On enable it animates in, fills three item
 * slots with sprites and prices for the category set in _typeName, and shows the player's
 * balances. A buy click is routed by category to CheckPriceItem, which does one of three things:
 * it opens the conversion popup (whose button calls BuySuccess), it opens the purchase prompt, or
 * it charges the player directly. Both charging paths save ownership, store a wait end time,
 * update the scene object and raise the decoration level before closing the panel. A use click
 * switches the shown sprite to an owned item or to the default look and saves that choice through
 * DecorateSeafoodData.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DecorateSeafood : MonoBehaviour
{
    /// <summary>
    /// Set on every OnEnable, so it refers to the panel opened most recently.
    /// </summary>
    public static DecorateSeafood instance;

    /// <summary>
    /// Picks the saved key, the scene object and the sprite prefix that every switch in this class
    /// uses. A value outside the five handled cases makes those switches do nothing.
    /// </summary>
    public Decorate_Type _typeName;

    [SerializeField] private Image imgBlack;
    /// <summary>
    /// The slot arrays are indexed 0..2, which is the item number minus one. The check array is the
    /// exception: it is indexed by item number 0..3, where 0 is the default look, so it needs four
    /// entries.
    /// </summary>
    public Image[] ListImageItem;
    public Text[] txtPriceCoin;
    public Text[] txtPriceGem;
    public GameObject[] groupCoin;
    public GameObject[] groupGem;
    public GameObject[] check;

    /// <summary>
    /// These scene objects receive the bought sprite. The buy paths expect each one to have an
    /// Image, a ClickDecorateSeafood on child 0 and a CountTimeDecorate on child 1.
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

    private void OnEnable()
    {
        instance = this;
        // Scale is reset before the pop-in so a shrink left over from Close doesn't carry into it.
        // SetUpdate(true) keeps these tweens running while the timescale is zero.
        transform.localScale = Vector3.one;
        imgBlack.gameObject.SetActive(true);
        // The backdrop starts fully transparent and fades to fadeAmount only after the first scale
        // step finishes.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
        // Slots and balances are rebuilt on each opening, so changes made while the panel was
        // closed show up.
        CreatListItem();
        UpdateCoinGem();
        SoundManager.instance.SoundButtonClick();
    }

    private bool isLock;

    public Text txtCoin;
    public Text txtGem;
    void Start()
    {
        
    }

    public void Close()
    {
        // The backdrop hides at once, but the panel is deactivated only when the shrink tween
        // completes.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    public void CreatListItem()
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                LoadInforItem(DecorateSeafoodData._nameBottle, DecorateSeafoodData._nameBottle);
                break;
            case Decorate_Type.RightCounter:
                LoadInforItem(DecorateSeafoodData._nameChar, DecorateSeafoodData._nameChar);
                break;
            case Decorate_Type.Table:
                // Table and Flower load their slot sprites under a prefix that differs from their
                // saved key. The buy and use paths always use the key itself as the sprite prefix.
                LoadInforItem(DecorateSeafoodData._nameTable, "chair");
                break;
            case Decorate_Type.Flower:
                LoadInforItem(DecorateSeafoodData._nameTree, "plant");
                break;
            case Decorate_Type.Machine:
                LoadInforItem(DecorateSeafoodData._namePicture, DecorateSeafoodData._namePicture);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// indexItem is the 1-based item number, 1..3, because CheckPriceItem reads the price arrays at
    /// index - 1.
    /// </summary>
    public void ClickBuyItem(int indexItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckPriceItem(indexItem, DecorateSeafoodData._nameBottle, _leftCounter, DecorateSeafoodData._nameBottle);
                break;
            case Decorate_Type.RightCounter:
                CheckPriceItem(indexItem, DecorateSeafoodData._nameChar, _rightCounter, DecorateSeafoodData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckPriceItem(indexItem, DecorateSeafoodData._nameTable, _table, DecorateSeafoodData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckPriceItem(indexItem, DecorateSeafoodData._nameTree, _flower, DecorateSeafoodData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckPriceItem(indexItem, DecorateSeafoodData._namePicture, _machine, DecorateSeafoodData._namePicture);
                break;
            default:
                break;
        }
        SoundManager.instance.SoundButtonClick();
    }

    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
    {
        // When coins are short, the remaining coin cost is offered in gems. For example, with a
        // price of 500, 200 coins and an exchangeRate of 10, the popup shows 200 coins and (500 -
        // 200) / 10 = 30 gems. The gems are rounded up, so a shortfall of 305 gives 31, and the
        // item's gem price is added.
        if (GameConstan.GetCoin() < DecorateSeafoodData.PriceCoin[index - 1])
        {
            int coinConvert = GameConstan.GetCoin();
            int gemConvert = GameConstan.GemsForCoins(DecorateSeafoodData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecorateSeafoodData.PriceGem[index - 1];
            PopupConvert.txtCoin.text = coinConvert.ToString();
            PopupConvert.txtGem.text = gemConvert.ToString();
            // Old listeners are cleared first, so reopening the popup doesn't stack earlier
            // purchases onto the same button.
            btnBuyConvert.onClick.RemoveAllListeners();
            btnBuyConvert.onClick.AddListener(() =>
            {
                // The amounts captured here are the ones shown now. BuySuccess checks the balances
                // again when the button is pressed.
                BuySuccess(index, nameKey, obj, nameImage,coinConvert,gemConvert);
                PopupConvert.Close();
            });
            PopupConvert.gameObject.SetActive(true);
        }
        else if (GameConstan.GetGem() < DecorateSeafoodData.PriceGem[index - 1])
        {
            GameSetting.ShowConfirmIAP(true);
            IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
        }
        else
        {
            // Both list prices are charged. An item priced in one currency has 0 in the other, so
            // only that currency actually drops.
            GameConstan.AddCoin(-DecorateSeafoodData.PriceCoin[index - 1], true);
            GameConstan.AddGem(-DecorateSeafoodData.PriceGem[index - 1], true);

            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -DecorateSeafoodData.PriceGem[index - 1], _typeName.ToString(), "");
            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecorateSeafoodData.PriceGem[index - 1]);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecorateSeafoodData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Coin_spending_customization(DecorateSeafoodData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending_customization(DecorateSeafoodData.PriceGem[index - 1]);
            UnityAnalyticsManager.Coin_spending(DecorateSeafoodData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending(DecorateSeafoodData.PriceGem[index - 1]);
            UnityAnalyticsManager.Decoration_made(DecorateChange.SEAFOOD_SHOP);

            // Saves the ownership flag under the key plus the item number, for example "table2".
            // LoadInforItem and CheckItemToUse read the same key.
            DecorateSeafoodData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            // Hides the parent of the price text, which is the slot's whole price container.
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);

            var dataSave = nameKey + "" + index;
            // The wait ends at the current time plus TimeWait hours. It is saved as a DateTime
            // string under KEY_TIME_WAIT + key, and the same key is handed to the
            // CountTimeDecorate on child 1.
            DataSyncUtils.SetString(DecorateSeafoodData.KEY_TIME_WAIT + dataSave, DateTime.Now.AddHours(DecorateSeafoodData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = dataSave;
            obj.transform.GetChild(0).GetComponent<ClickDecorateSeafood>().SetPositionButtonDecorate();
            groupGem[index - 1].SetActive(false);
            groupCoin[index - 1].SetActive(false);
            ScaleImageBuyDone(ListImageItem[index - 1]);

            // Because check is indexed by item number, buying item 2 lights check[2] and clears
            // the other three.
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
            ClickDecorateSeafood.instance.RefeshItem();
            // Every purchase adds exactly one decoration level.
            DecorateSeafoodData.AddLevelDecorate(1);
            Close();

        }
    }

    /// <summary>
    /// Called from the conversion popup. It charges the coin and gem amounts computed there instead
    /// of the list prices. If either balance has dropped below its amount since then, it shows the
    /// purchase prompt instead. Otherwise it repeats the direct path's ownership, timer and scene
    /// steps.
    /// </summary>
    public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage,int coin,int gem)
    {
        if (GameConstan.GetCoin() >= coin && GameConstan.GetGem() >= gem)
        {
            GameConstan.AddCoin(-coin, true);
            GameConstan.AddGem(-gem, true);

            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -gem);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -coin);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString(), "");

            UnityAnalyticsManager.Coin_spending_customization(coin);
            UnityAnalyticsManager.Whisk_spending_customization(gem);
            UnityAnalyticsManager.Coin_spending(coin);
            UnityAnalyticsManager.Whisk_spending(gem);
            UnityAnalyticsManager.Decoration_made(DecorateChange.SEAFOOD_SHOP);

            DecorateSeafoodData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);

            var dataSave = nameKey + "" + index;
            DataSyncUtils.SetString(DecorateSeafoodData.KEY_TIME_WAIT + dataSave, DateTime.Now.AddHours(DecorateSeafoodData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = dataSave;
            obj.transform.GetChild(0).GetComponent<ClickDecorateSeafood>().SetPositionButtonDecorate();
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
            ClickDecorateSeafood.instance.RefeshItem();
            DecorateSeafoodData.AddLevelDecorate(1);
            Close();
        }
        else
        {
            GameSetting.ShowConfirmIAP(true);
        }
    }

    /// <summary>
    /// Fills slots 0..2 with items 1..3, sets each price display, hides the price container of
    /// owned items and marks the saved choice.
    /// </summary>
    public void LoadInforItem(string nameKey, string nameImage)
    {
        for (var i = 0; i < 3; i++)
        {
            ListImageItem[i].sprite = LoadSprite(nameImage + "" + (i + 1));
        }

        for (int i = 0; i < 3; i++)
        {
            // The three price checks run in order, so the last one that matches wins. With coin 0
            // and gem 0, the first shows the gem group, the second switches to the coin group, and
            // the third sets "Free". When both prices are nonzero, no group is toggled and no
            // price text is set.
            if (DecorateSeafoodData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = DecorateSeafoodData.PriceGem[i].ToString();
            }

            if (DecorateSeafoodData.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = DecorateSeafoodData.PriceCoin[i].ToString();
            }

            if (DecorateSeafoodData.PriceGem[i] == 0 && DecorateSeafoodData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(true);
                txtPriceCoin[i].text = "Free";
            }
            // Owned items lose their whole price container, no matter which currency group was
            // chosen above.
            if (DecorateSeafoodData.GetValues(nameKey + "" + (i + 1)) > 0)
            {
                groupCoin[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                groupCoin[i].transform.parent.gameObject.SetActive(true);
            }
        }
        // GetImageUse returns 0 when nothing has been saved, so the default look is marked on a
        // first visit.
        for (int i = 0; i < 4; i++)
        {
            if (i == DecorateSeafoodData.GetImageUse(nameKey))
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
    /// Returns null when the name isn't in GameSetting.listSeafood. Any exception during the lookup
    /// is swallowed and also gives null.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            GameSetting.listSeafood.TryGetValue(name, out sprite);
        }
        catch (System.Exception)
        {

        }
        return sprite;
    }

    private void ScaleImageBuyDone(Image img)
    {
        // Pops the image to 1.2 and back to 1 over 0.2 s each. Estimated time keeps the tween
        // running when the timescale is zero.
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }

    /// <summary>
    /// idItem 0 selects the default look, and 1..3 select bought items.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(idItem, _leftCounter, DecorateSeafoodData._nameBottle, DecorateSeafoodData._nameBottle);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(idItem, _rightCounter, DecorateSeafoodData._nameChar, DecorateSeafoodData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(idItem, _table, DecorateSeafoodData._nameTable, DecorateSeafoodData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(idItem, _flower, DecorateSeafoodData._nameTree, DecorateSeafoodData._nameTree);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(idItem, _machine, DecorateSeafoodData._namePicture, DecorateSeafoodData._namePicture);
                break;
            default:
                break;
        }
    }

    void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
    {
        switch (id)
        {
            case 0:
                // The default look is looked up as prefix + "0". If that sprite is missing, the
                // object's Image is disabled so nothing is drawn.
                if (LoadSprite(nameImageLoad + id) == null)
                {
                    obj.GetComponent<Image>().enabled = false;
                }
                else
                {
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                }

                // The choice is saved once, at i == 0, and the other checks are cleared.
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        check[i].SetActive(true);
                        DecorateSeafoodData.SetImageUse(nameKey, 0);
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
                // For an item that isn't owned, the method returns without changing the display,
                // the checks or the saved choice.
                if (DecorateSeafoodData.GetValues(nameKey + id) > 0)
                {
                    obj.GetComponent<Image>().enabled = true;
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == id)
                        {
                            check[i].SetActive(true);
                            DecorateSeafoodData.SetImageUse(nameKey, i);
                        }
                        else
                        {
                            check[i].SetActive(false);
                        }
                    }
                }
                else
                {
                    return;
                }
                break;
        }
    }

    private int GetIDPN()
    {
        if (FoodManage.instance)
            return _typeName.GetHashCode() + 0;
        if (FoodManager8.intance)
            return _typeName.GetHashCode() + 5;
        if (FoodManage4.instance)
            return _typeName.GetHashCode() + 10;
        if (FoodManage1.instance)
            return _typeName.GetHashCode() + 15;
        if (FoodManage2.instance)
            return _typeName.GetHashCode() + 20;
        if (FoodManager7.intance)
            return _typeName.GetHashCode() + 25;
        if (FoodManager6.instance)
            return _typeName.GetHashCode() + 30;
        if (FoodManager5.instance)
            return _typeName.GetHashCode() + 35;
        return 0;
    }

    public void UpdateCoinGem()
    {
        // Shows the current balances in the header texts. OnEnable calls this on every opening.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }

}
