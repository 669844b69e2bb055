/*
 * Drives the burger room's decoration popup: it shows three buyable variants of one decoration
 * type, buys one, and switches which owned variant is on display. Opening animates the panel in,
 * fills the slots from DecorateBurgerData prices and ownership, and shows current balances. A buy
 * click goes through CheckPriceItem. That method either charges both prices directly or, when
 * coins are short, opens a convert popup whose button calls BuySuccess. Either purchase path
 * records ownership, stores a "Dem1" deadline, starts the piece's CountTimeDecorate child with the
 * item key, raises the decorate level and closes the panel.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DecorateBurger : MonoBehaviour {

    /// <summary>
    /// Last opened panel, set in OnEnable.
    /// </summary>
    public static DecorateBurger instance;

    /// <summary>
    /// Chooses the key, image name and scene object that every type switch below uses.
    /// </summary>
    public Decorate_Type _typeName;

    /// <summary>
    /// Dimming backdrop, faded in on open and hidden at once on close.
    /// </summary>
    [SerializeField]
    private Image imgBlack;

    /// <summary>
    /// Listitem
    /// </summary>
    public Image[] ListImageItem;

    /// <summary>
    /// Text Coin
    /// </summary>
    public Text[] txtPriceCoin;

    /// <summary>
    /// Text Gem
    /// </summary>
    public Text[] txtPriceGem;

    /// <summary>
    /// Coin price groups for slots 0 to 2. Their shared parent is the whole price block, which is
    /// hidden for owned items.
    /// </summary>
    public GameObject[] groupCoin;

    public GameObject[] groupGem;

    /// <summary>
    /// Four check marks: index 0 is the default piece and 1 to 3 are the bought variants, so they
    /// line up with 1-based item numbers.
    /// </summary>
    public GameObject[] check;

    /// <summary>
    /// Scene objects for the pieces. Each must have ClickDecorateBurger on child 0 and
    /// CountTimeDecorate on child 1, as the buy paths fetch them by child index.
    /// </summary>
    public GameObject _leftCounter;

    public GameObject _rightCounter;

    public GameObject _table;

    public GameObject _flower;
    
    public GameObject _machine;

    private string nameImage;

    public GameObject popupBuyTime;

    /// <summary>
    /// Convert popup whose text fields show the coins taken and the gems charged.
    /// </summary>
    public ConvertDecorate PopupConvert;

    public Button btnBuyConvert;

    private bool isLock;

    public Text txtCoin;

    public Text txtGem;

    private void OnEnable()
    {
        // Set before anything else so code reached from this panel finds it through instance.
        instance = this;
        transform.localScale = Vector3.one;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
        // The panel pops from startScale with OutBack, then settles to realScale while the
        // backdrop fades in. SetUpdate(true) lets these tweens run even when time scale is zero.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
        CreatListItem();
        UpdateCoinGem();
        SoundManager.instance.SoundButtonClick();    
    }
    void Start()
    {

    }

    public void Close()
    {
        imgBlack.gameObject.SetActive(false);
        // Deactivation waits for the shrink tween to complete.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    #region "tao list o ban"

    /// <summary>
    /// Creat ListItem
    /// </summary>
    public void CreatListItem()
    {
        // The key is always the data class name. Table slot previews use "chair" sprites, while a
        // bought table in the scene uses "table" sprites.
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                
                LoadInforItem(DecorateBurgerData._nameCar, DecorateBurgerData._nameCar);
                
                break;
            case Decorate_Type.RightCounter:
                LoadInforItem(DecorateBurgerData._nameChar, DecorateBurgerData._nameChar);
                break;
            case Decorate_Type.Table:
                LoadInforItem(DecorateBurgerData._nameTable, "chair");
                break;
            case Decorate_Type.Flower:
                LoadInforItem(DecorateBurgerData._nameFlower, "flower");
                break;
            case Decorate_Type.Machine:
                LoadInforItem(DecorateBurgerData._nameMachine, "machine");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Click mua item
    /// </summary>
    /// <param name="indexItem"></param>
    public void ClickBuyItem(int indexItem)
    {
        // Tags the IAP state so a store opened from this screen is counted as opened from
        // customization.
        IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckPriceItem(indexItem, DecorateBurgerData._nameCar, _leftCounter, DecorateBurgerData._nameCar);
                break;
            case Decorate_Type.RightCounter:
                CheckPriceItem(indexItem, DecorateBurgerData._nameChar, _rightCounter, DecorateBurgerData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckPriceItem(indexItem, DecorateBurgerData._nameTable, _table, "table");
                break;
            case Decorate_Type.Flower:
                CheckPriceItem(indexItem, DecorateBurgerData._nameFlower, _flower, "flow");
                break;
            case Decorate_Type.Machine:
                CheckPriceItem(indexItem, DecorateBurgerData._nameMachine, _machine, "machine");
                break;
            default:
                break;
        }
        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// index is the 1-based item number from the button. nameKey builds the ownership and deadline
    /// keys, and nameImage names the scene sprite.
    /// </summary>
    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
    {
        // When coins fall short, the offer is all current coins plus the shortfall in gems at the
        // exchange rate, rounded up, plus the item's gem price. With 300 coins, a 500 coin price, no
        // gem price and a rate of 10, the popup shows 300 coins and 20 gems. The listener is
        // replaced rather than added, so only the latest item gets bought.
        if (GameConstan.GetCoin() < DecorateBurgerData.PriceCoin[index - 1])
        {
            var coinConvert = GameConstan.GetCoin();
            var gemConvert = GameConstan.GemsForCoins(DecorateBurgerData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecorateBurgerData.PriceGem[index - 1];
            PopupConvert.txtCoin.text = coinConvert.ToString();
            PopupConvert.txtGem.text = gemConvert.ToString();
            btnBuyConvert.onClick.RemoveAllListeners();
            btnBuyConvert.onClick.AddListener(delegate ()
            {
                BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
                PopupConvert.Close();
            });
            PopupConvert.gameObject.SetActive(true);
           return;
        }

        // With enough coins, a gem shortfall opens the IAP confirm box instead of buying.
        if (GameConstan.GetGem() < DecorateBurgerData.PriceGem[index - 1])
        {
            GameSetting.ShowConfirmIAP(true);
        }
        else {
            UnityAnalyticsManager.Coin_spending_customization(DecorateBurgerData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending_customization(DecorateBurgerData.PriceGem[index - 1]);
            UnityAnalyticsManager.Decoration_made(1);

            // Both prices are charged here, and the analytics and change log receive the same
            // amounts.
            GameConstan.AddCoin(-DecorateBurgerData.PriceCoin[index - 1]);
            GameConstan.AddGem(-DecorateBurgerData.PriceGem[index - 1]);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -DecorateBurgerData.PriceGem[index - 1], _typeName.ToString());
            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecorateBurgerData.PriceGem[index - 1]);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecorateBurgerData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Coin_spending(DecorateBurgerData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending(DecorateBurgerData.PriceGem[index - 1]);

            // Ownership flag. For item 2 of the table key it is stored as "table2", which
            // LoadInforItem and CheckItemToUse read back.
            DecorateBurgerData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);

            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string newKey = nameKey + "" + index;
            // The deadline is saved as a culture-formatted string that CountTimeDecorate parses
            // back, so both sides depend on the same culture. The "Dem1" prefix matches the burger
            // room's prefix in the countdown.
            DataSyncUtils.SetString("Dem1" + newKey, DateTime.Now.AddHours(DecorateBurgerData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            // Gives the countdown the item key it splits into name and number when it finishes.
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = newKey;
            obj.transform.GetChild(0).GetComponent<ClickDecorateBurger>().SetPositionButtonDecorate();
            groupGem[index - 1].SetActive(false);
            groupCoin[index - 1].SetActive(false);
            ScaleImageBuyDone(ListImageItem[index - 1]);
            // Moves the check mark to the bought item's slot. check[index] matches the 1-based
            // number because slot 0 is the default piece.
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
            if (TutorialDecorate.isTutorial)
            {
                TutorialDecorate.instance.SetStep(3);
            }
            // Refreshes the room button, then adds one to the decorate level before closing.
            ClickDecorateBurger.instance.RefeshItem();
            DecorateBurgerData.AddLevelDecorate(1);
            Close();
        }
    }

    /// <summary>
    /// Mua thanh cong
    /// </summary>
    /// <param name="index"></param>
    /// <param name="nameKey"></param>
    /// <param name="obj"></param>
    /// <param name="nameImage"></param>
    public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
    {
        // Balances are checked again at click time, as they may have changed while the popup was
        // open; if either is short, the IAP box opens and nothing is charged. Otherwise it runs
        // the same ownership, deadline and UI steps as the direct path, but sets tutorial step 2.
        if (GameConstan.GetCoin() >= coin && GameConstan.GetGem() >= gem)
        {
            GameConstan.AddCoin(-coin);
            GameConstan.AddGem(-gem);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString());
            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -gem);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -coin);
            UnityAnalyticsManager.Coin_spending_customization(coin);
            UnityAnalyticsManager.Whisk_spending_customization(gem);
            UnityAnalyticsManager.Coin_spending(coin);
            UnityAnalyticsManager.Whisk_spending(gem);
            UnityAnalyticsManager.Decoration_made(1);
            DecorateBurgerData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string newKey = nameKey + "" + index;
            DataSyncUtils.SetString("Dem1" + newKey, DateTime.Now.AddHours(DecorateBurgerData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = newKey;
            obj.transform.GetChild(0).GetComponent<ClickDecorateBurger>().SetPositionButtonDecorate();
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
            if (TutorialDecorate.isTutorial)
            {
                TutorialDecorate.instance.SetStep(2);
            }
            ClickDecorateBurger.instance.RefeshItem();
            DecorateBurgerData.AddLevelDecorate(1);
            Close();
        }
        else
        {
            GameSetting.ShowConfirmIAP(true);
        }
    }

    /// <summary>
    /// Load infor
    /// </summary>
    /// <param name="nameKey"></param>
    /// <param name="nameImage"></param>
    public void LoadInforItem(string nameKey, string nameImage)
    {
        // Slot previews use item numbers 1 to 3 appended to nameImage.
        for (int i = 0; i < 3; i++)
        {
            ListImageItem[i].sprite = LoadSprite(nameImage + "" + (i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            // A zero coin price shows the gem group, and a zero gem price shows the coin group.
            // When both are zero, the gem group shows the localized "ui_138" text. When both
            // prices are nonzero, none of these branches runs and the groups keep their earlier
            // state.
            if (DecorateBurgerData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = DecorateBurgerData.PriceGem[i].ToString();
            }
            if(DecorateBurgerData.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = DecorateBurgerData.PriceCoin[i].ToString();
             }
            if ((DecorateBurgerData.PriceGem[i] == 0)&&(DecorateBurgerData.PriceCoin[i] == 0))
            {

                groupGem[i].SetActive(true);
                groupCoin[i].SetActive(false);
                txtPriceGem[i].text = LocalizationText.GetText("ui_138");
            }
            // Owned items hide their whole price block.
            if ((DecorateBurgerData.GetValues(nameKey + "" + (i + 1))) > 0)
            {
                groupCoin[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                groupCoin[i].transform.parent.gameObject.SetActive(true);
            }
        }
        // Ticks the slot saved as in use for this key.
        for (int i = 0; i < 4; i++)
        {
            if (i == DecorateBurgerData.GetImageUse(nameKey))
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
    /// Load sprite
    /// </summary>
    /// <returns></returns>
    public Sprite LoadSprite(string name)
    {
        // Looks the name up in the burger sprite dictionary. Absent names return null, and any
        // exception in the lookup is swallowed and also returns null.
        Sprite s = null;
        try
        {
           GameSetting.listBurger.TryGetValue(name, out s);
        }
        catch (System.Exception e)
        {
        }
        return s;
    }



    /// <summary>
    /// Animation scale img Buy done
    /// </summary>
    /// <param name="img"></param>
    private void ScaleImageBuyDone(Image img)
    {
        // Pops the slot image to 1.2 and back over 0.4 seconds. Estimated time keeps the tween
        // running when time scale is zero.
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(true).setOnComplete(delegate ()
        {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }

    #endregion

    #region "Ham xu ly use item"

    /// <summary>
    /// Uses the same type switch as buying to choose the scene object, the key and the sprite
    /// prefix.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(idItem, _leftCounter, DecorateBurgerData._nameCar, DecorateBurgerData._nameCar);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(idItem, _rightCounter, DecorateBurgerData._nameChar, DecorateBurgerData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(idItem, _table, DecorateBurgerData._nameTable, "table");
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(idItem, _flower, DecorateBurgerData._nameFlower, "flow");
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(idItem, _machine, DecorateBurgerData._nameMachine, "machine");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// CheckItemToUse
    /// </summary>
    /// <param name="id"></param>
    private void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
    {
        // Slot 0 restores the default piece, the image name plus "0". If that sprite does not
        // exist, the image is disabled and the spot shows nothing. Either way, 0 is saved as in
        // use.
        switch (id)
        {
            case 0:
                if(LoadSprite(nameImageLoad + "" + id) == null)
                {
                    obj.GetComponent<Image>().enabled = false;
                }
                else
                {
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + "" + id);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        check[i].SetActive(true);
                        DecorateBurgerData.SetImageUse(nameKey, 0);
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
                {
                    // Variants 1 to 3 apply only if owned. An unowned id returns with nothing
                    // changed.
                    if (DecorateBurgerData.GetValues(nameKey + id) > 0)
                    {
                        obj.GetComponent<Image>().enabled = true;
                        obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + "" + id);
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == id)
                            {
                                check[i].SetActive(true);
                                DecorateBurgerData.SetImageUse(nameKey, i);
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

    }

    /// <summary>
    /// For an enum, GetHashCode returns its underlying value, so each room shifts the type by its
    /// own block of five. With no matching manager found, it returns 0.
    /// </summary>
    private int GetIDPN()
    {
        if (FoodManage.instance)
        {
            return _typeName.GetHashCode();
        }
        else if (FoodManager8.intance)
        {
            return _typeName.GetHashCode() + 5;
        }
        else if (FoodManage4.instance)
        {
            return _typeName.GetHashCode() + 10;
        }
        else if (FoodManage1.instance)
        {
            return _typeName.GetHashCode() + 15;
        }
        else if (FoodManage2.instance)
        {
            return _typeName.GetHashCode() + 20;
        }
        else if (FoodManager7.intance)
        {
            return _typeName.GetHashCode() + 25;
        }
        else if (FoodManager6.instance)
        {
            return _typeName.GetHashCode() + 30;
        }
        else if (FoodManager5.instance)
        {
            return _typeName.GetHashCode() + 35;
        }
        return 0;
    }

    /// <summary>
    /// Writes the current coin and gem balances into the header texts. OnEnable calls it.
    /// </summary>
    public void UpdateCoinGem()
    {
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }

    #endregion
}
