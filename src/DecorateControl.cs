/*
 * The decoration popup of a data-driven room (ListKeyDecorate), as the rooms' own popups do it:
 * it shows the three variants of the spot that ClickDecorateControl opened, buys one with coins
 * and gems (or coins plus converted gems), saves its build deadline under KEY_TIME_WAIT, starts
 * the spot's CountTimeDecorateControl and raises the room's decoration level; it equips owned
 * variants for free. Sprites come from SupportLoadBundle.
 */
using DG.Tweening;
using GameSupport;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DecorateControl : MonoBehaviour
{
    public Decorate_Type _typeName;

    [SerializeField]
    private Image imgBlack;
    /// <summary>
    /// Slots 0 to 2 are variants 1 to 3; check has four entries, 0 being the default look.
    /// </summary>
    public Image[] ListImageItem;
    public Text[] txtPriceCoin;
    public Text[] txtPriceGem;
    public GameObject[] groupCoin;
    public GameObject[] groupGem;
    public GameObject[] check;

    /// <summary>
    /// The spots' images; child 0 holds the spot's ClickDecorateControl, child 1 its
    /// CountTimeDecorateControl.
    /// </summary>
    public GameObject _leftCounter;
    public GameObject _rightCounter;
    public GameObject _table;
    public GameObject _flower;
    public GameObject _machine;

    public ConvertDecorate PopupConvert;
    public Button btnBuyConvert;
    public Text txtCoin;
    public Text txtGem;

    private void OnEnable()
    {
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
    /// The spot's data key and the GameObject showing it; the key is also the sprite prefix.
    /// </summary>
    private string GetKey(out GameObject obj)
    {
        switch (_typeName)
        {
            case Decorate_Type.LeftCounter:
                obj = _leftCounter;
                return ListKeyDecorate.instance.keyLeft;
            case Decorate_Type.RightCounter:
                obj = _rightCounter;
                return ListKeyDecorate.instance.keyRight;
            case Decorate_Type.Table:
                obj = _table;
                return ListKeyDecorate.instance.keyTable;
            case Decorate_Type.Flower:
                obj = _flower;
                return ListKeyDecorate.instance.keyFlower;
            case Decorate_Type.Machine:
                obj = _machine;
                return ListKeyDecorate.instance.keyMachine;
            default:
                obj = null;
                return null;
        }
    }

    public void CreatListItem()
    {
        GameObject obj;
        string nameKey = GetKey(out obj);
        if (nameKey != null)
        {
            LoadInforItem(nameKey, nameKey);
        }
    }

    /// <summary>
    /// indexItem is 1 to 3.
    /// </summary>
    public void ClickBuyItem(int indexItem)
    {
        GameObject obj;
        string nameKey = GetKey(out obj);
        if (nameKey != null)
        {
            CheckPriceItem(indexItem, nameKey, obj, nameKey);
        }
        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// Short of coins: the conversion popup offers all current coins plus the shortfall in gems at
    /// exchangeRate, rounded up, plus the item's gem price. Short of gems: the store is offered and nothing is charged.
    /// </summary>
    public void CheckPriceItem(int index, string nameKey, GameObject obj, string nameImage)
    {
        if (GameConstan.GetCoin() < ListKeyDecorate.PriceCoin[index - 1])
        {
            int coinConvert = GameConstan.GetCoin();
            int gemConvert = GameConstan.GemsForCoins(ListKeyDecorate.PriceCoin[index - 1] - GameConstan.GetCoin()) + ListKeyDecorate.PriceGem[index - 1];
            PopupConvert.txtCoin.text = coinConvert.ToString();
            PopupConvert.txtGem.text = gemConvert.ToString();
            btnBuyConvert.onClick.RemoveAllListeners();
            btnBuyConvert.onClick.AddListener(() =>
            {
                BuySuccess(index, nameKey, obj, nameImage, coinConvert, gemConvert);
                PopupConvert.Close();
            });
            PopupConvert.gameObject.SetActive(true);
        }
        else
        {
            if (GameConstan.GetGem() < ListKeyDecorate.PriceGem[index - 1])
            {
                GameSetting.ShowConfirmIAP(true);
                IAPControler.IAP_eventState = IAP_State.IAP_store_opened_customization_screen;
                return;
            }
            Buy(index, nameKey, obj, nameImage, ListKeyDecorate.PriceCoin[index - 1], ListKeyDecorate.PriceGem[index - 1]);
        }
    }

    /// <summary>
    /// Completes a converted purchase with the amounts the conversion popup showed, if the
    /// balances still cover them; otherwise the store is offered.
    /// </summary>
    public void BuySuccess(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
    {
        if (GameConstan.GetCoin() >= coin && GameConstan.GetGem() >= gem)
        {
            Buy(index, nameKey, obj, nameImage, coin, gem);
        }
        else
        {
            GameSetting.ShowConfirmIAP(true);
        }
    }

    private void Buy(int index, string nameKey, GameObject obj, string nameImage, int coin, int gem)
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
        ListKeyDecorate.instance.SetValues(nameKey + index, 1);
        obj.SetActive(true);
        obj.GetComponent<Image>().enabled = true;
        obj.GetComponent<Image>().sprite = LoadSprite(nameImage + index);
        txtPriceCoin[index - 1].transform.parent.gameObject.SetActive(false);

        // The build deadline; the spot's countdown (child 1) reads it under the key without prefix.
        string _path = nameKey + index;
        DataSyncUtils.SetString(ListKeyDecorate.instance.KEY_TIME_WAIT + _path, DateTime.Now.AddHours(ListKeyDecorate.TimeWait[index - 1]).ToString());
        obj.transform.GetChild(1).gameObject.SetActive(true);
        obj.transform.GetChild(1).GetComponent<CountTimeDecorateControl>().nameKey = _path;
        obj.transform.GetChild(0).GetComponent<ClickDecorateControl>().SetPositionButtonDecorate();

        groupGem[index - 1].SetActive(false);
        groupCoin[index - 1].SetActive(false);
        ScaleImageBuyDone(ListImageItem[index - 1]);
        for (int i = 0; i < 4; i++)
        {
            check[i].SetActive(i == index);
        }

        SoundManager.instance.Sound_Buy_Decorate();
        ClickDecorateControl.instance.RefeshItem();
        ListKeyDecorate.instance.AddLevelDecorate(1);
        Close();
    }

    /// <summary>
    /// A zero coin price shows the gem price, a zero gem price the coin price, both zero "Free".
    /// Owned variants hide their price row.
    /// </summary>
    public void LoadInforItem(string nameKey, string nameImage)
    {
        for (int i = 0; i < 3; i++)
        {
            ListImageItem[i].sprite = LoadSprite(nameImage + (i + 1));
            if (ListKeyDecorate.PriceCoin[i] == 0)
            {
                groupCoin[i].SetActive(false);
                groupGem[i].SetActive(true);
                txtPriceGem[i].text = ListKeyDecorate.PriceGem[i].ToString();
            }
            if (ListKeyDecorate.PriceGem[i] == 0)
            {
                groupCoin[i].SetActive(true);
                groupGem[i].SetActive(false);
                txtPriceCoin[i].text = ListKeyDecorate.PriceCoin[i].ToString();
            }
            if (ListKeyDecorate.PriceGem[i] == 0 && ListKeyDecorate.PriceCoin[i] == 0)
            {
                txtPriceCoin[i].text = "Free";
            }
            groupCoin[i].transform.parent.gameObject.SetActive(ListKeyDecorate.instance.GetValues(nameKey + (i + 1)) <= 0);
        }
        for (int i = 0; i < 4; i++)
        {
            check[i].SetActive(i == ListKeyDecorate.instance.GetImageUse(nameKey));
        }
    }

    public Sprite LoadSprite(string name)
    {
        Sprite sprite = null;
        try
        {
            SupportLoadBundle.CheckLoadAssetBundle().TryGetValue(name, out sprite);
        }
        catch (Exception)
        {
        }
        return sprite;
    }

    void ScaleImageBuyDone(Image img)
    {
        LeanTween.scale(img.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.2f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.scale(img.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setUseEstimatedTime(true);
        });
    }

    /// <summary>
    /// idItem 0 is the default look (sprite +"0", or no image when there is none); 1 to 3 are
    /// equipped only when owned. Nothing is paid.
    /// </summary>
    public void ClickUseItem(int idItem)
    {
        GameObject obj;
        string nameKey = GetKey(out obj);
        if (nameKey == null)
        {
            return;
        }
        if (idItem == 0)
        {
            Sprite sprite = LoadSprite(nameKey + idItem);
            if (sprite == null)
            {
                obj.GetComponent<Image>().enabled = false;
            }
            else
            {
                obj.GetComponent<Image>().sprite = sprite;
            }
        }
        else if (idItem >= 1 && idItem <= 3 && ListKeyDecorate.instance.GetValues(nameKey + idItem) > 0)
        {
            obj.GetComponent<Image>().enabled = true;
            obj.GetComponent<Image>().sprite = LoadSprite(nameKey + idItem);
        }
        else
        {
            return;
        }
        ListKeyDecorate.instance.SetImageUse(nameKey, idItem);
        for (int i = 0; i < 4; i++)
        {
            check[i].SetActive(i == idItem);
        }
    }

    public void UpdateCoinGem()
    {
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }
}
