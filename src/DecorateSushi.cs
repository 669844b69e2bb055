/*
 * Runs the decoration popup for one sushi-shop slot, picked by _typeName. On enable it animates
 * in, fills three item cards with sprites, prices and owned state from DecorateSushiData, and
 * shows the balances. A buy click goes through ClickBuyItem to CheckPriceItem, which does one of
 * three things: charges coins and gems, offers a coin-to-gem conversion whose confirm button calls
 * BuySuccess, or opens the store. A completed purchase records ownership and a wait deadline, puts
 * the sprite on the matching scene object, moves the check marks and closes the popup.
 * DecorateSushiData holds the static price tables and the persisted ownership, in-use and level
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using System;
using DG.Tweening;

public class DecorateSushi : MonoBehaviour
{

    /// <summary>
    /// Set in OnEnable, so it points to the most recently enabled popup.
    /// </summary>
    public static DecorateSushi instance;

    /// <summary>
    /// Every switch here reads this value to pick the key prefix, the sprite prefix and the scene
    /// object to change.
    /// </summary>
    public Decorate_Type _typeName;

    [SerializeField]
    private Image imgBlack;

    /// <summary>
    /// One image per item card, indexed by item number minus one (0-2).
    /// </summary>
    public Image[] ListImageItem;

    public Text[] txtPriceCoin;

    public Text[] txtPriceGem;

    public GameObject[] groupCoin;

    public GameObject[] groupGem;

    /// <summary>
    /// Four marks. Entry 0 is the default or empty choice and entries 1-3 are the items, so the
    /// index equals the item number.
    /// </summary>
    public GameObject[] check;

    /// <summary>
    /// Scene objects that show the equipped sprite. Each one is expected to have a
    /// ClickDecorateSushi on child 0 and a CountTimeDecorate on child 1.
    /// </summary>
    public GameObject _leftCounter, _rightCounter, _table, _flower, _machine;
    
    private string nameImage;

    public GameObject popupBuyTime;
    public ConvertDecorate PopupConvert;
    public Button btnBuyConvert;

    private bool isLock;

    public Text txtCoin, txtGem;

    private void OnEnable()
    {
       
        instance = this;
        // Close leaves the popup shrunk to endScale, so the scale is reset before the pop-in tween
        // starts.
        this.transform.localScale = Vector3.one;
        imgBlack.gameObject.SetActive(true);
        // The overlay starts fully transparent and fades to fadeAmount only after the first scale
        // step completes.
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs these tweens on unscaled time, so the popup still animates while
        // Time.timeScale is zero. OutBack overshoots to startScale, then the second tween settles
        // at realScale.
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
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

    public void Close() 
    {
        // The overlay is hidden at once rather than faded. Only the panel shrinks before it is
        // deactivated.
        imgBlack.gameObject.SetActive(false);
        // Deactivation waits for the shrink to finish. Enabling the object again reruns OnEnable,
        // which rebuilds the cards.
        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    public void CreatListItem() 
    {
        // For Table, sprites load under the "chair" prefix while ownership is read under the table
        // key. An unmatched type loads nothing and the cards keep their previous contents.
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                LoadInforItem(DecorateSushiData._nameTree, DecorateSushiData._nameTree);
                break;
            case Decorate_Type.RightCounter:
                LoadInforItem(DecorateSushiData._nameChar, DecorateSushiData._nameChar);
                break;
            case Decorate_Type.Table:
                LoadInforItem(DecorateSushiData._nameTable, "chair");
                break;
            case Decorate_Type.Flower:
                LoadInforItem(DecorateSushiData._namePlant, DecorateSushiData._namePlant);
                break;
            case Decorate_Type.Machine:
                LoadInforItem(DecorateSushiData._namePicture, DecorateSushiData._namePicture);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// indexItem is the 1-based item number (1-3) because CheckPriceItem reads the price arrays at
    /// index - 1. The click sound plays whatever the purchase outcome.
    /// </summary>
    public void ClickBuyItem(int indexItem) 
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckPriceItem(indexItem, DecorateSushiData._nameTree, _leftCounter, DecorateSushiData._nameTree);
                break;
            case Decorate_Type.RightCounter:
                CheckPriceItem(indexItem, DecorateSushiData._nameChar, _rightCounter, DecorateSushiData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckPriceItem(indexItem, DecorateSushiData._nameTable, _table, DecorateSushiData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckPriceItem(indexItem, DecorateSushiData._namePlant, _flower, DecorateSushiData._namePlant);
                break;
            case Decorate_Type.Machine:
                CheckPriceItem(indexItem, DecorateSushiData._namePicture, _machine, DecorateSushiData._namePicture);
                break;
            default:
                break;
        }
        SoundManager.instance.SoundButtonClick();
    }

    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage) 
    {
        // The outcomes are checked in order: coins short leads to the conversion offer, otherwise
        // gems short leads to the store, otherwise the item is paid for. The gem check is reached
        // only when coins already cover the price.
        if (GameConstan.GetCoin() < DecorateSushiData.PriceCoin[index - 1])
        {
            int coinConvert = GameConstan.GetCoin();
            // The offer spends every current coin plus the shortfall divided by the rate, rounded
            // up, plus the item's gem price. Example: price 500, coins 320, rate 10 gives 180 / 10 = 18 gems
            // and 320 coins.
            int gemConvert = GameConstan.GemsForCoins(DecorateSushiData.PriceCoin[index - 1] - GameConstan.GetCoin()) + DecorateSushiData.PriceGem[index - 1];
            PopupConvert.txtCoin.text = coinConvert.ToString();
            PopupConvert.txtGem.text = gemConvert.ToString();
            // Old listeners are removed so the confirm button buys only the item clicked last.
            // Otherwise earlier offers would also fire.
            btnBuyConvert.onClick.RemoveAllListeners();
            // The amounts are captured at offer time. BuySuccess checks them against the balances
            // again when the button is pressed.
            btnBuyConvert.onClick.AddListener(() => {
                BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
                PopupConvert.Close();
            });
            PopupConvert.gameObject.SetActive(true);

            return;
        }
        else if (GameConstan.GetGem() < DecorateSushiData.PriceGem[index - 1])
        {
            GameSetting.ShowConfirmIAP(true);
            // Tags the opened store session with the customization screen as its entry point.
            IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
            return;
        }
        else
        {
            // Negative amounts deduct the price. The coin price and the gem price are both charged
            // on this path.
            GameConstan.AddCoin(-DecorateSushiData.PriceCoin[index - 1], true);
            GameConstan.AddGem(-DecorateSushiData.PriceGem[index - 1], true);
            // The change log and Firebase receive negative deltas, while the Unity Analytics calls
            // below receive the positive spent amounts.
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_DECORATE, -DecorateSushiData.PriceGem[index - 1], _typeName.ToString(), string.Empty);
            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_DECORATE, _typeName.ToString(), null, -DecorateSushiData.PriceGem[index - 1]);
            MyFirebaseTracking.CoinChange(EVENT_COIN.BUY_DECORATE_ITEM, _typeName.ToString(), null, -DecorateSushiData.PriceCoin[index - 1]);

            UnityAnalyticsManager.Coin_spending_customization(DecorateSushiData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending_customization(DecorateSushiData.PriceGem[index - 1]);
            UnityAnalyticsManager.Coin_spending(DecorateSushiData.PriceCoin[index - 1]);
            UnityAnalyticsManager.Whisk_spending(DecorateSushiData.PriceGem[index - 1]);
            UnityAnalyticsManager.Decoration_made(3);

            // The ownership flag key is the slot prefix plus the item number, for example "tree2".
            // LoadInforItem and CheckItemToUse later read it to treat the item as owned.
            DecorateSushiData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            // Hides the card's price panel, which is the parent of the coin price text.
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string nameCount = nameKey + "" + index;
            // The deadline is stored as local time text equal to now plus TimeWait hours. For
            // example, a 2-hour wait bought at 14:00 stores 16:00. The same suffix is handed to
            // the CountTimeDecorate on child 1 so it reads this key.
            DataSyncUtils.SetString(DecorateSushiData.KEY_TIME_WAIT + nameCount, System.DateTime.Now.AddHours(DecorateSushiData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = nameCount;
            obj.transform.GetChild(0).GetComponent<ClickDecorateSushi>().SetPositionButtonDecorate();
            groupGem[index - 1].SetActive(false);
            groupCoin[index - 1].SetActive(false);
            ScaleImageBuyDone(ListImageItem[index - 1]);
            // Because check[0] is the default slot, item 2 lights check[2] and clears the other
            // three.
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
            // Refreshes the decorate button, then raises the decoration level by one, which also
            // updates progress UI and achievements before the popup closes.
            ClickDecorateSushi.instance.RefeshItem();
            DecorateSushiData.AddLevelDecorate(1);
            Close();
        }
        
    }
    /// <summary>
    /// Confirm action of the conversion offer, using the coin and gem amounts computed when the
    /// offer was shown. It mirrors the direct purchase. If the balances no longer cover those
    /// amounts, it opens the store prompt and charges nothing.
    /// </summary>
    public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
    {
        if(GameConstan.GetCoin() >= coin && GameConstan.GetGem() >= gem)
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
            UnityAnalyticsManager.Decoration_made(3);

            DecorateSushiData.SetValues(nameKey + "" + index, 1);
            obj.SetActive(true);
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameImage + "" + index);
            txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);
            string nameCount = nameKey + "" + index;
            DataSyncUtils.SetString(DecorateSushiData.KEY_TIME_WAIT + nameCount, System.DateTime.Now.AddHours(DecorateSushiData.TimeWait[index - 1]).ToString());
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.GetChild(1).GetComponent<CountTimeDecorate>().nameKey = nameCount;
            obj.transform.GetChild(0).GetComponent<ClickDecorateSushi>().SetPositionButtonDecorate();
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
            ClickDecorateSushi.instance.RefeshItem();
            DecorateSushiData.AddLevelDecorate(1);
            Close();
        }
          else
        {
            GameSetting.ShowConfirmIAP(true);
        }
    }

    /// <summary>
    /// Fills the three cards for one slot. nameKey builds the ownership and in-use keys, and
    /// nameImage builds the sprite names.
    /// </summary>
    public void LoadInforItem(string nameKey, string nameImage) 
    {
        for (int i = 0; i < 3; i++)
        {
            // Sprite names are the prefix plus the item number 1-3, for example "plant1".
            ListImageItem[i].sprite = LoadSprite(nameImage + "" + (i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            // Display rules: a zero coin price shows only the gem price, and a zero gem price
            // shows only the coin price. When both are zero, the second rule shows the coin group
            // and the third relabels it "Free". When both are non-zero, no group is toggled here
            // and each keeps its scene state.
            if (DecorateSushiData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = DecorateSushiData.PriceGem[i].ToString();
            }
            if (DecorateSushiData.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = DecorateSushiData.PriceCoin[i].ToString();
            }
            if (DecorateSushiData.PriceGem[i] == 0 && DecorateSushiData.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(true);
                txtPriceCoin[i].text = "Free";
            }
            // An owned item hides the whole price container, which is the parent of its coin
            // group.
            if (DecorateSushiData.GetValues(nameKey + "" + (i + 1)) > 0)
            {
                groupCoin[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                groupCoin[i].transform.parent.gameObject.SetActive(true);
            }
           
        }

        // The stored in-use index (0 for the default) selects which of the four marks is shown.
        for (int i = 0; i < 4; i++)
        {
            if (i == DecorateSushiData.GetImageUse(nameKey))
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
    /// Looks the name up in GameSetting.listSushi. It returns null when the name is absent, and any
    /// exception from the lookup is swallowed so the caller still gets null.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite image = null;
        try
        {
            GameSetting.listSushi.TryGetValue(name, out image);
        }
        catch (Exception e)
        {

        }

        return image;
    }

    /// <summary>
    /// Pulses the card to 1.2 scale and back, 0.2 s each way. setUseEstimatedTime runs it on real
    /// time, so it plays while the game is paused.
    /// </summary>
    void ScaleImageBuyDone(Image img)
    {
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1), 0.2f).setUseEstimatedTime(true).setOnComplete(() => {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }

    /// <summary>
    /// idItem ranges from 0 to 3, where 0 restores the default look and 1-3 equip a bought item.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                CheckItemToUse(idItem, _leftCounter, DecorateSushiData._nameTree, DecorateSushiData._nameTree);
                break;
            case Decorate_Type.RightCounter:
                CheckItemToUse(idItem, _rightCounter, DecorateSushiData._nameChar, DecorateSushiData._nameChar);
                break;
            case Decorate_Type.Table:
                CheckItemToUse(idItem, _table, DecorateSushiData._nameTable, DecorateSushiData._nameTable);
                break;
            case Decorate_Type.Flower:
                CheckItemToUse(idItem, _flower, DecorateSushiData._namePlant, DecorateSushiData._namePlant);
                break;
            case Decorate_Type.Machine:
                CheckItemToUse(idItem, _machine, DecorateSushiData._namePicture, DecorateSushiData._namePicture);
                break;
            default:
                break;
        }
    }

    private void CheckItemToUse(int id, GameObject obj, string nameKey, string nameImageLoad)
    {
        switch (id)
        {
            case 0:
                // The default sprite is the prefix plus "0". If none exists, the Image is disabled
                // so the slot shows nothing, and index 0 is still saved as in use.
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
                        DecorateSushiData.SetImageUse(nameKey, 0);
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

                // Items 1-3 switch only when owned. Clicking an unowned item changes neither the
                // sprite, the marks nor the saved choice.
                if(DecorateSushiData.GetValues(nameKey + "" + id) > 0)
                {
                    obj.GetComponent<Image>().enabled = true;
                    obj.GetComponent<Image>().sprite = LoadSprite(nameImageLoad + id);
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == id)
                        {
                            check[i].SetActive(true);
                            DecorateSushiData.SetImageUse(nameKey, i);
                        }
                        else
                        {
                            check[i].SetActive(false);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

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

    public void UpdateCoinGem()
    {
        // Displays the current balances as read at call time.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }

}
/// <summary>
/// Static data class for the sushi decorate system
/// </summary>
public class DecorateSushiData : MonoBehaviour
{
    #region cung du lieu trang tri
    /// <summary>
    /// Prefix of the wait-deadline key, combined with the item key such as "tree2".
    /// </summary>
    public const string KEY_TIME_WAIT = "Dem3";
    public const int MAX_LEVEL_DECORATE = 15;
    public const string KEY_CLAIM_SUSHI = "KEY_CLAIM_SUSHI";
    #endregion
    /// <summary>
    /// The ownership key is this prefix plus the slot prefix and item number, for example
    /// "DecorateSushi" + "tree2".
    /// </summary>
    private const string Key_Buy_Decorate = "DecorateSushi";

    /// <summary>
    /// The in-use key is this prefix plus the slot prefix and holds the equipped index 0-3.
    /// </summary>
    private const string Key_Use_Decorate = "DecorateSushiUse";

    private const string Key_Level_Decorate = "DecorateSushiLevel";

    /// <summary>
    /// Per-item tables of length 3, indexed by item number minus one to match the three cards.
    /// </summary>
    public static int[] PriceCoin = new int[3];

    public static int[] PriceGem = new int[3];

    public static int[] TimeWait = new int[3];

    public static int[] PriceTime = new int[3];

    public static bool isDecorate = false;

    /// <summary>
    /// These prefixes name both the persisted keys and the sprite entries in listSushi.
    /// </summary>
    public static string _nameTree = "tree";
    public static string _nameChar = "char";
    public static string _nameTable = "table";
    public static string _namePlant = "plant";
    public static string _namePicture = "picture";

    void Start()
    {

    }

    /// <summary>
    /// Reads go through PlayerPrefsX while writes go through DataSyncUtils, both under the same
    /// full key.
    /// </summary>
    public static int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(Key_Buy_Decorate + playerPrefName);
    }

    public static void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Buy_Decorate + playerPrefName, value);
    }

    /// <summary>
    /// Returns the equipped index for a slot. The popup treats 0 as the default look.
    /// </summary>
    public static int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(Key_Use_Decorate + playerPrefName);
    }

    public static void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(Key_Use_Decorate + playerPrefName, value);
    }

    /// <summary>
    /// Read-modify-write of the total level, for example 4 + 1 stores 5. The progress display
    /// refreshes only if UIDecorateControl.instace exists, and the achievement check runs on every
    /// call.
    /// </summary>
    public static void AddLevelDecorate(int value) { 
        DataSyncUtils.SetInt(Key_Level_Decorate, PlayerPrefsX.GetInt(Key_Level_Decorate) + value);
        if (UIDecorateControl.instace)
        {
            UIDecorateControl.instace.UpdateStatusProcess();
        }
        AchievementControl.AchievementDecorate();
    }

    public static int GetLevelDecorate()
    {
        // Returns 0 when no level has been stored yet.
        return PlayerPrefsX.GetInt(Key_Level_Decorate,0);
    }

}
