/*
 * Runs the shopping popup for one decoration category. ClickDecorateCream sets _typeName and fills
 * DecorateCreamData's price arrays before activating it; OnEnable then animates it in and builds
 * three item rows from those prices and the saved ownership. Buying checks coins, then gems,
 * charges the player, logs the spend, saves ownership and a wait-timer end time, updates the
 * category's scene object and closes. When coins fall short, it offers a coin-to-gem conversion
 * instead. Picking an owned item saves it as the item on show and moves the check mark.
 */
using DG.Tweening;
using GameSupport;
using Mono.Data.Sqlite;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

#pragma warning disable 618
public class DecorateCream : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it points at the popup opened most recently.
    /// </summary>
    public static DecorateCream instance;
    public Decorate_Type _typeName;
    [SerializeField]
    private Image imgBlack;
    public Image[] ListImageItem;
    public Text[] txtPriceCoin;
    public Text[] txtPriceGem;
    public GameObject[] groupCoin;
    public GameObject[] groupGem;
    public GameObject[] check;
    /// <summary>
    /// Scene objects per category. CheckPriceItem expects each to carry an Image, a
    /// ClickDecorateCream on child 0 and a CountTimeDecorate on child 1.
    /// </summary>
    public GameObject _leftCounter, _rightCounter, _table, _flower,_machine;
    private string nameImage;

    public GameObject popupBuyTime;
    public ConvertDecorate PopupConvert;
    public Button btnBuyConvert;
    public Text txtCoin, txtGem;    
    private bool isLock = false;
    /// <summary>
    /// Every activation replays the opening: scale resets to one and the backdrop starts
    /// transparent. The panel then eases out to startScale, settles to realScale and fades the
    /// backdrop to fadeAmount. SetUpdate(true) runs these tweens on unscaled time, so they play
    /// even when Time.timeScale is 0.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        this.transform.localScale = Vector3.one;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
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
    /// Deactivation waits for the shrink tween to finish; because the object is then inactive, the
    /// next SetActive(true) runs OnEnable and rebuilds the list.
    /// </summary>
    public void Close()
    {
        imgBlack.gameObject.SetActive(false);
        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }
    /// <summary>
    /// Table, Flower and Machine use the sprite prefixes 'chair', 'flow' and 'pic' for the list
    /// images, while the scene objects use the category key as their prefix.
    /// </summary>
    public void CreatListItem()
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                LoadInforItem(DecorateCreamData._nameCandy, DecorateCreamData._nameCandy);
                break;
            case Decorate_Type.RightCounter:
                LoadInforItem(DecorateCreamData._nameAnimal, DecorateCreamData._nameAnimal);
                break;
            case Decorate_Type.Table:
                LoadInforItem(DecorateCreamData._nameTable, "chair");
                break;
            case Decorate_Type.Flower:
                LoadInforItem(DecorateCreamData._nameFlower, "flow");
                break;
            case Decorate_Type.Machine:
                LoadInforItem(DecorateCreamData._namePicture, "pic");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// indexItem is 1-based (1 to 3); it serves as the save-key suffix and, minus one, as the price
    /// array slot.
    /// </summary>
    public void ClickBuyItem(int indexItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckPriceItem(indexItem, DecorateCreamData._nameCandy, _leftCounter, DecorateCreamData._nameCandy);
                break;
            case Decorate_Type.RightCounter:
                CheckPriceItem(indexItem, DecorateCreamData._nameAnimal, _rightCounter, DecorateCreamData._nameAnimal);
                break;
            case Decorate_Type.Table:
                CheckPriceItem(indexItem, DecorateCreamData._nameTable, _table, DecorateCreamData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckPriceItem(indexItem, DecorateCreamData._nameFlower, _flower, DecorateCreamData._nameFlower);
                break;
            case Decorate_Type.Machine:
                CheckPriceItem(indexItem, DecorateCreamData._namePicture, _machine, DecorateCreamData._namePicture);
                break;
            default:
                break;
        }
        SoundManager.instance.SoundButtonClick();
    }
    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
    {
        // Coins are checked first, so the gem check and the direct purchase are reached only when
        // coins cover the coin price.
        if (GameConstan.GetCoin() < DecorateCreamData.PriceCoin[index - 1])
        {
            // The conversion offers all current coins plus the coin shortfall divided by
            // exchangeRate, rounded up, plus the item's gem price. For example, price 500, coins
            // 320, rate 40 and gem price 0 give 180 / 40 rounded up = 5 gems.
            int coinConvert = GameConstan.GetCoin();
            int gemConvert = GameConstan.GemsForCoins(DecorateCreamData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecorateCreamData.PriceGem[index - 1];
            PopupConvert.txtCoin.text = coinConvert.ToString();
            PopupConvert.txtGem.text = gemConvert.ToString();
            // Earlier listeners are removed so the button buys only the item tapped last, with the
            // amounts computed now.
            btnBuyConvert.onClick.RemoveAllListeners();
            btnBuyConvert.onClick.AddListener(() =>
            {
                BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
                PopupConvert.Close();
            });
            PopupConvert.gameObject.SetActive(true);
        }
        else if (GameConstan.GetGem() < DecorateCreamData.PriceGem[index - 1])
        {
            // Coins suffice but gems do not: opens the in-app purchase prompt and records which
            // screen opened the store.
            GameSetting.ShowConfirmIAP(true);
            IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
        }
        else
        {
            GameConstan.AddCoin(-DecorateCreamData.PriceCoin[index - 1],true);
            GameConstan.AddGem(-DecorateCreamData.PriceGem[index - 1], true);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, - DecorateCreamData.PriceGem[index - 1], _typeName.ToString(), string.Empty);

            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecorateCreamData.PriceGem[index - 1]);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecorateCreamData.PriceCoin[index - 1]);

            // Gold Track
            UnityAnalyticsManager.Coin_spending_customization(DecorateCreamData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending_customization(DecorateCreamData.PriceGem[index - 1]);

            UnityAnalyticsManager.Coin_spending(DecorateCreamData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending(DecorateCreamData.PriceGem[index - 1]);
            UnityAnalyticsManager.Decoration_made(9);
            // End Track
            DecorateCreamData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);

            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string keyCountTime = nameKey + "" + index;
            // The wait ends TimeWait hours from now and is stored as a DateTime string in the
            // current culture's format, under the 'Dem9' key that ClickDecorateCream scans. For
            // example, TimeWait 2 at 10:00 stores 12:00.
            DataSyncUtils.SetString("Dem9" + keyCountTime, DateTime.Now.AddHours(DecorateCreamData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = keyCountTime;
            // The countdown gets the key suffix, and the spot's tap button is moved aside.
            obj.transform.GetChild(0).GetComponent<ClickDecorateCream>().SetPositionButtonDecorate();
            groupGem[index - 1].SetActive(false);
            groupCoin[index - 1].SetActive(false);
            ScaleImageBuyDone(ListImageItem[index - 1]);
            // check has four entries with slot 0 as the default item, so check[index] marks the
            // item just bought.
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
            // Refreshes the spot published in ClickDecorateCream.instance, which is the last one
            // to run Awake.
            ClickDecorateCream.instance.RefeshItem();
            DecorateCreamData.AddLevelDecorate(1);
            Close();
        }
    }
    /// <summary>
    /// Called from the convert button with the amounts shown in the conversion popup. Balances are
    /// checked again at tap time; on failure only the purchase prompt opens. On success it repeats
    /// CheckPriceItem's purchase steps with these amounts, for example 320 coins and 4 gems.
    /// </summary>
    public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
    {
        if(GameConstan.GetCoin()>=coin && GameConstan.GetGem()>=gem)
        {
            GameConstan.AddCoin(-coin, true);
            GameConstan.AddGem(-gem, true);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -gem, _typeName.ToString(), string.Empty);

            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -gem);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -coin);

            // Gold Track
            UnityAnalyticsManager.Coin_spending_customization(coin);
            UnityAnalyticsManager.Whisk_spending_customization(gem);

            UnityAnalyticsManager.Coin_spending(coin);
            UnityAnalyticsManager.Whisk_spending(gem);
            UnityAnalyticsManager.Decoration_made(9);
            // End Track

            DecorateCreamData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);

            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string keyCountTime = nameKey + "" + index;
            DataSyncUtils.SetString("Dem9" + keyCountTime, DateTime.Now.AddHours(DecorateCreamData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = keyCountTime;
            obj.transform.GetChild(0).GetComponent<ClickDecorateCream>().SetPositionButtonDecorate();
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
            ClickDecorateCream.instance.RefeshItem();
            DecorateCreamData.AddLevelDecorate(1);
            Close();
        }
        else
        {
            GameSetting.ShowConfirmIAP(true);
        }
    }
    
    /// <summary>
    /// Fills the three item rows from price slots 0 to 2. The checks run in order: a zero coin
    /// price shows gems, a zero gem price shows coins, and both zero shows 'Free' on the coin group
    /// with the gem group hidden. When both prices are above zero, neither group changes from its
    /// last state.
    /// </summary>
    public void LoadInforItem(string nameKey, string nameImage)
    {
        for (int i = 0; i < 3; i++)
        {
            ListImageItem[i].sprite = LoadSprite(nameImage + "" + (i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            if (DecorateCreamData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = DecorateCreamData.PriceGem[i].ToString();
            }
            if (DecorateCreamData.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = DecorateCreamData.PriceCoin[i].ToString();
            }
            if (DecorateCreamData.PriceGem[i] == 0 && DecorateCreamData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(true);
                txtPriceCoin[i].text = "Free";
            }
            // An owned item (saved value above zero under its 1-based key) hides its whole price
            // row.
            if (DecorateCreamData.GetValues(nameKey + "" + (i + 1)) > 0)
            {
                groupCoin[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                groupCoin[i].transform.parent.gameObject.SetActive(true);
            }
        }
        // The check mark goes on the slot saved by SetImageUse, where 0 is the default item.
        for (int i = 0; i < 4; i++)
        {
            if (i == DecorateCreamData.GetImageUse(nameKey))
            {
                check[i].SetActive(true);
            }
            else
            {
                check[i].SetActive(false);
            }
        }
    }
    public Sprite LoadSprite(string name)
    {
        Sprite cream = null;
        try
        {
            GameSetting.listCream.TryGetValue(name, out cream);
        }
        catch (Exception e)
        {
        }
        return cream;
    }
    /// <summary>
    /// Pulses the image to 1.2 and back in two 0.2-second steps; setUseEstimatedTime(true) keeps
    /// the pulse running when Time.timeScale is 0.
    /// </summary>
    private void ScaleImageBuyDone(Image img)
    {
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1), 0.2f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }
    /// <summary>
    /// idItem 0 is the default item and 1 to 3 are the buyable ones; here the category key serves
    /// as the sprite prefix.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(idItem, _leftCounter, DecorateCreamData._nameCandy, DecorateCreamData._nameCandy);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(idItem, _rightCounter, DecorateCreamData._nameAnimal, DecorateCreamData._nameAnimal);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(idItem, _table, DecorateCreamData._nameTable, DecorateCreamData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(idItem, _flower, DecorateCreamData._nameFlower, DecorateCreamData._nameFlower);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(idItem, _machine, DecorateCreamData._namePicture, DecorateCreamData._namePicture);
                break;
            default:
                break;
        }
    }

    private void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
    {
        switch (id)
        {
            // The default item needs no ownership: if the category has no '0' sprite the image is
            // hidden, and slot 0 is saved as the item in use.
            case 0:
                if (LoadSprite(nameImageLoad + id) == null)
                {
                    obj.GetComponent<Image>().enabled = false;
                }
                else
                {
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                }
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        check[i].SetActive(true);
                        DecorateCreamData.SetImageUse(nameKey, 0);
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
                // Items 1 to 3 switch only when owned; otherwise nothing changes, check marks
                // included. Other ids are ignored.
                if (DecorateCreamData.GetValues(nameKey + id) > 0)
                {
                    obj.GetComponent<Image>().enabled = true;
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == id)
                        {
                            check[i].SetActive(true);
                            DecorateCreamData.SetImageUse(nameKey, i);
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
            default:
                break;
        }
    }
    /// <summary>
    /// Returns the type's enum integer value (an enum's GetHashCode gives it) plus an offset of 0
    /// to 35 in steps of 5. The offset depends on the first food manager instance found, in this
    /// order, and the result is 0 if none exists. For example, Table under FoodManage4 gives
    /// Table's value plus 10.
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
    public void UpdateCoinGem()
    {
        // Shows the current balances; OnEnable calls this on each opening.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }
}
