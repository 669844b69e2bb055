/*
 * A confirm-upgrade popup. DragUpgradeControl fills its public fields and activates it, and
 * OnEnable builds the texts from those fields and animates the panel in. ClickButtonUpgrade closes
 * the popup and either pays with coins and raises the level key, or opens a not-enough popup.
 * Accepting a gem conversion there sets isBuyConvert and calls ClickButtonUpgrade again, so the
 * level rises without charging coins twice. After a purchase, ShowEffectUpgrade reloads and
 * animates the bought slot and refreshes every other slot's button.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetInforUpgradeControl : MonoBehaviour
{
    public TypeUpgrade typeUpgrade;

    /// <summary>
    /// The current and next level, filled in only for the Number and TimeAndNumber types.
    /// </summary>
    public int number1;
    public int number2;

    /// <summary>
    /// The before and after values, shown as coins for Price and as time for Time and
    /// TimeAndNumber.
    /// </summary>
    public int dbCurrent;
    public int dbLevelUp;

    public int priceCoin;
    public int idProductItem;

    public string nameItem;
    public string keyUpgrade;

    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtNum1;
    [SerializeField]
    private Text txtNum2;
    [SerializeField]
    private Text txtCoin1;
    [SerializeField]
    private Text txtCoin2;
    [SerializeField]
    private Text txtTime1;
    [SerializeField]
    private Text txtTime2;

    [SerializeField]
    private GameObject groupCoin;
    [SerializeField]
    private GameObject groupTime;
    [SerializeField]
    private GameObject groupNum;

    private bool buySuccessful = false;
    /// <summary>
    /// Set by the conversion callback so that the next ClickButtonUpgrade skips the coin check and
    /// the coin charge. It is cleared after the purchase and in LoadDataUI.
    /// </summary>
    private bool isBuyConvert = false;
    // popup
    [SerializeField]
    private GameObject panelObject;
    [SerializeField]
    private GameObject bgBlack;

    public Button btnUprgade;
    private static Action bsg;

    void OnEnable()
    {
        // The texts are filled before the panel scales in.
        LoadDataUI();
        ShowPopup();
    }

    void LoadDataUI()
    {
        // Re-enables the button that the previous ClickButtonUpgrade disabled.
        btnUprgade.enabled = true;
        isBuyConvert = false;
        // All groups are hidden first, then reshown by type; TimeAndNumber shows both the level
        // group and the time group.
        groupCoin.SetActive(false);
        groupTime.SetActive(false);
        groupNum.SetActive(false);

        txtName.text = nameItem;

        if (typeUpgrade == TypeUpgrade.Number ||
            typeUpgrade == TypeUpgrade.TimeAndNumber)
        {
            groupNum.SetActive(true);
            txtNum1.text = (number1).ToString();
            txtNum2.text = (number2).ToString();
        }

        if (typeUpgrade == TypeUpgrade.Price)
        {
            groupCoin.SetActive(true);
            txtCoin1.text = dbCurrent.ToString();
            txtCoin2.text = dbLevelUp.ToString();
        }

        if (typeUpgrade == TypeUpgrade.TimeAndNumber ||
            typeUpgrade == TypeUpgrade.Time)
        {
            groupTime.SetActive(true);
            txtTime1.text = dbCurrent.ToString();
            txtTime2.text = dbLevelUp.ToString();
        }
    }

    void ShowPopup()
    {
        buySuccessful = false;
        this.transform.localScale = Vector3.one;
        // The panel starts at zero scale, eases out to startScale and then settles at realScale.
        // SetUpdate(true) makes the tweens run on unscaled time.
        panelObject.transform.localScale = Vector3.zero;


        bgBlack.SetActive(true);

        panelObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    public void ClosedPopup()
    {
        bgBlack.SetActive(false);
        // The object is deactivated only when the tween ends, so the next activation runs OnEnable
        // again.
        panelObject.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });

        SoundManager.instance.SoundButtonClosed();
    }

    public void ClickButtonUpgrade()
    {
        // Blocks a second click while the purchase is processed.
        btnUprgade.enabled = false;
        SoundManager.instance.SoundButtonClick();
        ClosedPopup();

        // For example, price 300 with 350 coins buys directly. With 100 coins, ShowConvertPopup
        // handles it unless a conversion has already paid.
        if (GameConstan.GetCoin() >= priceCoin || isBuyConvert)
        {
            // The key is read with a default of 1, so the first purchase stores 2.
            DataSyncUtils.SetInt(keyUpgrade,PlayerPrefs.GetInt(keyUpgrade, 1) + 1);

            // A converted purchase was already charged in the ShowConvertPopup callback.
            if (!isBuyConvert)
                GameConstan.BuyUpgrade(priceCoin, 0, true);


            buySuccessful = true;
            isBuyConvert = false;
        }
        else
        {
            ShowConvertPopup();
        }

        if (buySuccessful == true)
        {
            buySuccessful = false;
            ShowEffectUpgrade();
        }

    }

    void ShowEffectUpgrade()
    {
        TopBarMap.instance.updateCoinGem();
        TopBarMap.instance.CheckUpgrade();
        // The slot with the matching idProduct is reloaded and animated. The others only refresh
        // their button state, because the balance has changed.
        for (int i = 0; i < UpgradeManage.intance.upgradeControl.Length; i++)
        {
            if (UpgradeManage.intance.upgradeControl[i].idProduct == idProductItem)
            {
                UpgradeManage.intance.upgradeControl[i].LoadAllItemOnScene();

                GameObject _gameObject = UpgradeManage.intance.upgradeControl[i].gameObject;

                // A temporary Canvas with override sorting order 2 draws the slot above its
                // siblings. It is removed one second after the star appears.
                _gameObject.AddComponent(typeof(Canvas));

                _gameObject.GetComponent<Canvas>().overrideSorting = true;
                _gameObject.GetComponent<Canvas>().sortingOrder = 2;

                // This blocks DragUpgradeControl.ClickButtonPrice on every slot until the delayed
                // call clears it.
                UpgradeManage.isEffectUpgrade = true;
                LeanTween.scale(_gameObject, new Vector3(1.2f, 1.2f, 1), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete
                    (() =>
                    {
                        LeanTween.scale(_gameObject, Vector3.one, 0.3f).setUseEstimatedTime(true).setOnComplete
                        (() =>
                        {
                            var starUpgrade = Instantiate(UIUpgradeHandle.Instance.FxUpgradeItem, Vector3.one, Quaternion.identity);
                            starUpgrade.transform.parent = _gameObject.transform;
                            starUpgrade.transform.localScale = Vector3.one;
                            // The star effect is parented to the slot and placed 20 units above
                            // its centre.
                            starUpgrade.transform.localPosition = new Vector3(0, 20, 0);
                            starUpgrade.SetActive(true);

                            SoundManager.instance.Sound_Open_Gift();

                            DOVirtual.DelayedCall(1, () =>
                           {
                               Destroy(starUpgrade);
                               Destroy(_gameObject.GetComponent<Canvas>());
                               UpgradeManage.isEffectUpgrade = false;

                           }).SetUpdate(true);
                        });
                    });

            }
            else
            {
                UpgradeManage.intance.upgradeControl[i].UpdateStateButton();
            }

        }

        UpgradeManage.intance.updateRecomentShow();

    }

    public void ShowConvertPopup()
    {
        var _coin = GameConstan.GetCoin();
        // The gem count rounds up. For example, price 1000, 200 coins and rate
        // 100 give 8 gems. The check below tests whether the gems held cover the shortfall.
        var _gemQuantity = GameConstan.GemsForCoins(priceCoin - _coin);
        // If coins plus converted gems cover the price, accepting charges all the coins held plus
        // the gem count. It then re-enters ClickButtonUpgrade with isBuyConvert set, which raises
        // the level.
        if ((_coin + GameConstan.GetGem() * GameConstan.exchangeRate) >= priceCoin)
        {
            UIUpgradeHandle.Instance.uiPopupNotEnough.onSetData(priceCoin, _gemQuantity);
            UIUpgradeHandle.Instance.uiPopupNotEnough.gameObject.SetActive(true);
            UIUpgradeHandle.Instance.uiPopupNotEnough.onSetEvent(()=> 
            {
                isBuyConvert = true;
                GameConstan.BuyUpgrade(_coin, _gemQuantity, true);
                this.ClickButtonUpgrade();
                UIUpgradeHandle.Instance.uiPopupNotEnough.gameObject.SetActive(false);
                
            });
        }
        else
        {
            // If the combined balance is too low, the same popup is shown, but accepting only
            // closes it and calls GameSetting.gemPopupShow.
            UIUpgradeHandle.Instance.uiPopupNotEnough.onSetData(priceCoin, _gemQuantity);
            UIUpgradeHandle.Instance.uiPopupNotEnough.gameObject.SetActive(true);
            UIUpgradeHandle.Instance.uiPopupNotEnough.onSetEvent(() => 
            {
                UIUpgradeHandle.Instance.uiPopupNotEnough.gameObject.SetActive(false);
                GameSetting.gemPopupShow();
            });
        }
    }
}
