/*
 * Runs the upgrade confirmation popup. OnEnable publishes the static instance, re-enables the
 * button and scales the panel in. Upgrade closes the popup, then for the chosen Product_Type2
 * stops at the level cap. If the price can be paid, or dragProduct has flagged a conversion
 * purchase, it raises the level in GameSetting or DonutData, saves it with SetValues, and either
 * charges the coins and gems or clears the flag. Otherwise it opens dragProduct's convert popup.
 * On success it refreshes the top bar and UpgradeManage's item list, and plays a scale pop and
 * star effect on the matching item.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using GameSupport;

public class SetInfoProduct2 : MonoBehaviour
{
    public static SetInfoProduct2 instance;
    /// <summary>
    /// Selects which branch of Upgrade runs.
    /// </summary>
    public Product_Type2 _typeName;
    /// <summary>
    /// The new timing value saved along with pan, hole machine and coffee machine upgrades.
    /// </summary>
    public int setNew;
    /// <summary>
    /// The coin price. The gem price is checked separately, and both must be covered for a direct
    /// purchase.
    /// </summary>
    public int _price;
    public int _priceGem;

    /// <summary>
    /// Reset each time the popup opens and set only by a branch that completes a purchase. It
    /// decides whether the effects at the end of Upgrade run.
    /// </summary>
    private bool buySuccessful = false;

    public Text nameItem;
    /// <summary>
    /// Matched against idProduct in UpgradeManage's productUpgrade2 list to find the item to
    /// animate.
    /// </summary>
    public int idProductItem;

    [SerializeField] GameObject buyCoin, buyGem, bgBlack, panelObject;

    [SerializeField] Button btnUprgade;

    /// <summary>
    /// Supplies the isBuyConvert flag and the convert popup used when funds fall short.
    /// </summary>
    public DragProductUpgrade2 dragProduct;

    private void OnEnable()
    {
        instance = this;
        bgBlack.SetActive(true);
        buySuccessful = false;
        // Upgrade disables the button, so it has to be turned back on every time the popup opens.
        btnUprgade.enabled = true;
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        bgBlack.SetActive(true);
        // A two-stage open: ease out past the start scale, then settle to the real scale.
        // SetUpdate(true) runs both tweens on unscaled time, so they play while the game is
        // paused.
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    public void Upgrade()
    {
        /// disable button click
        btnUprgade.enabled = false;

        // The popup starts closing before the purchase is processed. It is deactivated only when
        // the close tween finishes, so the rest of this method runs while the object is still
        // active.
        Closed();
        SoundManager.instance.SoundButtonClick();
        // Receives the level reached by a successful purchase.
        int _state = 0;

        switch (_typeName)
        {
            case Product_Type2.PanDonut:
                {

                    // Pans cap at 3. Returning here skips both the success effects and the button
                    // re-enable at the end, so the button stays disabled while the popup closes.
                    if (GameSetting.Round_Pan_Num == 3)
                    {
                        return;
                    }

                    // && binds tighter than ||, so this reads as (enough coins and enough gems) or
                    // a flagged conversion. For example, a price of 500 coins and 0 gems with 300
                    // coins held passes only when isBuyConvert is true.
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {
                        //Processing Buy 
                        GameSetting.Round_Pan_Num++;
                        // FoodManage2 uses this saved count as the suffix for the pan sprite and
                        // as the number of cook animations to load.
                        DonutData.SetValues("PanDonut", GameSetting.Round_Pan_Num);

                        // Written both to storage and to the static field, so the running game and
                        // the next load use the same time.
                        DonutData.SetValues("TimeDonut", setNew);
                        DonutData.TimeDonutPan = setNew;
                        // A conversion purchase charges nothing here and instead clears the flag,
                        // so the next upgrade is not treated as converted too.
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = GameSetting.Round_Pan_Num;

                    }
                    else
                    {
                        // Funds fall short, so control passes to the convert popup. buySuccessful
                        // stays false, and the button is re-enabled at the end unless the upgrade
                        // tutorial is running.
                        dragProduct.ShowConvertPopup();
                    }

                    break;
                }

            case Product_Type2.DishDonut:
                {

                    // Dishes cap at 4, one higher than pans. FoodManage2 loads one dish animation
                    // per dish.
                    if (GameSetting.Dish_Bugger_Num == 4)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {
                        //Processing Buy 
                        GameSetting.Dish_Bugger_Num++;
                        DonutData.SetValues("DishDonut", GameSetting.Dish_Bugger_Num);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = GameSetting.Dish_Bugger_Num;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Vanilla:
                {
                    // Ingredient and machine levels below all cap at 3 and follow the same check,
                    // charge-or-clear-flag pattern as the pans.
                    if (DonutData.VanillaUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.VanillaUp++;
                        // Feeds the sprite key suffixes in FoodManage2. For example, VanillaUp 3
                        // loads "vanilla-donut3" and "v3".
                        DonutData.SetValues("VanillaUp", DonutData.VanillaUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.VanillaUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Chocolate:
                {
                    if (DonutData.ChocolateUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.ChocolateUp++;
                        // Selects the chocolate button art and the first part of every chocolate
                        // stage key in FoodManage2.
                        DonutData.SetValues("ChocolateUp", DonutData.ChocolateUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.ChocolateUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.ChocolateIcing:
                {
                    if (DonutData.ChocolateIcingUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.ChocolateIcingUp++;
                        // FoodManage2 uses separate icing art for the chocolate stages only at
                        // level 3. Levels 1 and 2 change only the icing button.
                        DonutData.SetValues("ChocolateIcingUp", DonutData.ChocolateIcingUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.ChocolateIcingUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Sugar:
                {
                    if (DonutData.SugarUp == 3)
                    {
                        return;
                    }

                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.SugarUp++;
                        // Also forms the "-s" part of the vanilla stage keys in FoodManage2.
                        DonutData.SetValues("SugarUp", DonutData.SugarUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.SugarUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Jelly:
                {
                    if (DonutData.JellyUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.JellyUp++;
                        // Also forms the "-j" suffix of the fullest vanilla stage key in
                        // FoodManage2.
                        DonutData.SetValues("JellyUp", DonutData.JellyUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.JellyUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Swirl:
                {
                    if (DonutData.SwirlUp == 3)
                    {
                        return;
                    }

                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.SwirlUp++;
                        DonutData.SetValues("SwirlUp", DonutData.SwirlUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.SwirlUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Holes:
                {
                    if (DonutData.HoleUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.HoleUp++;
                        // Selects the "donut-hole" sprite that served hole items display.
                        DonutData.SetValues("HoleUp", DonutData.HoleUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.HoleUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }

                    break;
                }

            case Product_Type2.HoleMachine:
                {
                    if (DonutData.HoleMachineUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.HoleMachineUp++;
                        DonutData.SetValues("HoleMachineUp", DonutData.HoleMachineUp);

                        // The hole machine upgrade also saves the new hole timing, both to storage
                        // and to the static field.
                        DonutData.SetValues("TimeHole", setNew);
                        DonutData.TimeHole = setNew;
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.HoleMachineUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.Coffe:
                {
                    if (DonutData.CoffeUp == 3)
                    {
                        return;
                    }

                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.CoffeUp++;
                        // Read in FoodManage2's Awake to choose the cup sprite, so the new art
                        // appears only when that component next awakes.
                        DonutData.SetValues("CoffeUp", DonutData.CoffeUp);
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.CoffeUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }

            case Product_Type2.CoffeMachine:
                {
                    if (DonutData.CoffeMachineUp == 3)
                    {
                        return;
                    }
                    if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || dragProduct.isBuyConvert)
                    {

                        //Processing Buy 
                        DonutData.CoffeMachineUp++;
                        // Chooses which of FoodManage2's three coffee machine images is visible,
                        // and also saves the new coffee timing.
                        DonutData.SetValues("CoffeMachineUp", DonutData.CoffeMachineUp);

                        DonutData.SetValues("TimeCoffe", setNew);
                        DonutData.TimeCoffe = setNew;
                        if (!dragProduct.isBuyConvert)
                        {
                            GameConstan.BuyUpgrade(_price, _priceGem, true);
                        }
                        else
                        {
                            dragProduct.isBuyConvert = false;
                        }
                        buySuccessful = true;
                        _state = DonutData.CoffeMachineUp;
                    }
                    else
                    {
                        dragProduct.ShowConvertPopup();
                    }
                    break;
                }
        }

        // Reached only after a branch set buySuccessful. Early returns at a level cap never get
        // here.
        if (buySuccessful)
        {
            // Refreshes the coin and gem counters and the upgrade indicator after the balance or
            // level changed.
            TopBarMap.instance.updateCoinGem();
            TopBarMap.instance.CheckUpgrade();
            UnityAnalyticsManager.Upgrade_made(5);
            // load animation

            for (int i = 0; i < UpgradeManage.intance.productUpgrade2.Length; i++)
            {
                // Only the item whose idProduct matches gets updateGrade and the celebration.
                // Every other item gets updateState.
                if (UpgradeManage.intance.productUpgrade2[i].idProduct == idProductItem)
                {
                    UpgradeManage.intance.productUpgrade2[i].updateGrade();
                    GameObject itemEditor = UpgradeManage.intance.productUpgrade2[i].gameObject;

                    // A temporary Canvas with overrideSorting draws the item above its neighbours
                    // during the effect. It is destroyed again in the delayed call below.
                    itemEditor.AddComponent<Canvas>();
                    itemEditor.GetComponent<Canvas>().overrideSorting = true;
                    itemEditor.GetComponent<Canvas>().sortingOrder = 2;

                    // Stays true for the whole effect and is cleared one second after the star
                    // appears.
                    UpgradeManage.isEffectUpgrade = true;

                    // Scales up to 1.2 over 0.3 s on real time, then back to 1 over 0.3 s.
                    LeanTween.scale(itemEditor, new Vector3(1.2f, 1.2f, 1f), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(delegate ()
                    {
                        LeanTween.scale(itemEditor, Vector3.one, 0.3f).setUseEstimatedTime(true).setOnComplete(delegate ()
                        {
                            /// load star

                            GameObject starUpgrade = Instantiate(UIUpgradeHandle.Instance.FxUpgradeItem, Vector3.one, Quaternion.identity);
                            // The star is parented to the item and placed 20 units above its
                            // centre.
                            starUpgrade.transform.parent = itemEditor.transform;
                            starUpgrade.transform.localScale = Vector3.one;
                            starUpgrade.transform.localPosition = new Vector3(0, 20, 0);
                            starUpgrade.SetActive(true);
                            SoundManager.instance.Sound_Open_Gift();

                            // The final true makes the one-second delay ignore time scale. The
                            // star and the temporary Canvas are then removed and the effect flag
                            // is cleared.
                            DOVirtual.DelayedCall(1f, () =>
                            {
                                Destroy(starUpgrade);
                                Destroy(itemEditor.GetComponent<Canvas>());
                                UpgradeManage.isEffectUpgrade = false;
                            }, true);

                        });
                    });
                }
                else
                {
                    UpgradeManage.intance.productUpgrade2[i].updateState();

                }
            }
            // Runs after every item has been refreshed, so the recommendation reflects the new
            // levels.
            UpgradeManage.intance.updateRecomentShow();
            // The button stays disabled after a purchase until OnEnable runs again.
            btnUprgade.enabled = false;
        }
        else
        {
            // After a failed purchase the button comes back, except while the upgrade tutorial is
            // active.
            if (!TutorialUpgrade.isTutorial)
            {
                btnUprgade.enabled = true;
            }

        }
    }

    /// <summary>
    /// Hides the dim background at once, scales the panel to the end scale on unscaled time, and
    /// deactivates the popup only when that tween completes.
    /// </summary>
    public void Closed()
    {
        bgBlack.SetActive(false);
        panelObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    public void gemPopupShow()
    {
        GameSetting.gemPopupShow();
    }

    public void coinsPopupShow()
    {
        GameSetting.gemPopupShow();

    }

    /// <summary>
    /// Charges the full price when both balances cover it. Otherwise it converts surplus gems to
    /// coins at exchangeRate. Example with rate 10: price 500 coins and 2 gems, holding 300 coins
    /// and 30 gems gives (30-2)*10=280, and 580 is at least 500. The shortfall of 200 becomes 20
    /// gems, so BuyUpgrade(300, 22).
    /// </summary>
    bool OnCaculateCoinUpgrade()
    {
        int coin = GameConstan.GetCoin();
        int gem = GameConstan.GetGem();

        int coinCaculate = (gem - _priceGem) * GameConstan.exchangeRate;
        // Rounded up: a shortfall of 205 at rate 10 gives 21.
        int gemConver = GameConstan.GemsForCoins(_price - coin);

        if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem)
        {
            GameConstan.BuyUpgrade(_price, _priceGem, true);

            return true;
        }
        else if (coin + coinCaculate >= _price)
        {
            GameConstan.BuyUpgrade(coin, (gemConver + _priceGem), true);
            return true;
        }

        return false;
    }

}
