/*
 * Drives a gem-priced boost purchase popup. Each time the object is enabled it pops the panel in
 * with a two-step scale tween and fills the title, description, icon and price for the boost
 * selected in GameSetting.chooseBoost. ClickBuy reads the same selection, so the price shown and
 * the price charged come from one GameSetting field per boost. A successful purchase grants three
 * uses, refreshes that boost's widget, logs analytics and a change-log entry and closes the popup,
 * while a short balance opens the IAP confirmation instead. ClosedInfo shrinks the root and
 * deactivates it, and OnEnable undoes that on the next opening.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class BuyBoostIap : MonoBehaviour {
    public int type;
    public Text boost1;
    public Text boost2;
    public Text boost3;
    public Text txtContent;
    public Text txtTitle;
    public Text txtPrice;
    public Image icon;
    public Image blurBG;
    [SerializeField]
    private Sprite iconPan;
    [SerializeField]
    private Sprite iconX2;
    [SerializeField]
    private Sprite iconTime;

    public GameObject panelObject;

    private void OnEnable() {
        // The root is reset to full size because ClosedInfo tweens it down to
        // GameSupportUI.endScale before deactivating, so without this a reopened popup would keep
        // the shrunken scale.
        transform.localScale = Vector3.one;
        // The panel starts at zero so the tween below grows it from nothing.
        panelObject.transform.localScale = Vector3.zero;
        blurBG.gameObject.SetActive(true);
        // Scales to startScale with an OutBack ease, then settles to realScale; SetUpdate(true)
        // runs both tweens on unscaled time, so they still play when Time.timeScale is zero.
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
        SetLayOut();
    }

    private void SetLayOut() {
        // Only values 1, 2 and 3 are handled; any other value leaves the texts, icon and price
        // from the previous opening in place.
        switch (GameSetting.chooseBoost) {
            case 1:

                txtContent.text = LocalizationText.GetText("ui_32");
                icon.sprite = iconPan;
                txtTitle.text = LocalizationText.GetText("ui_31");
                txtPrice.text = GameSetting.priceBoostNoBurnX3.ToString();
                break;
            case 2:

                txtContent.text = LocalizationText.GetText("ui_30");
                icon.sprite = iconX2;
                txtTitle.text = LocalizationText.GetText("ui_29");
                txtPrice.text = GameSetting.priceBoostDoubleCoinX3.ToString();
                break;
            case 3:

                txtContent.text = LocalizationText.GetText("ui_36");
                icon.sprite = iconTime;
                txtTitle.text = LocalizationText.GetText("ui_35");
                txtPrice.text = GameSetting.priceBoostFastCookX3.ToString();
                break;
            default:
                break;
        }
    }

    public void ClickBuy() {
        // Each branch allows the purchase when the balance is at least the price: with 30 gems and
        // a price of 30 the boost is bought and the balance drops to 0.
        switch (GameSetting.chooseBoost) {
            case 1:
                if (GameConstan.GetGem() >= GameSetting.priceBoostNoBurnX3) {
                    GameConstan.AddGem(-GameSetting.priceBoostNoBurnX3, true);
                    UnityAnalyticsManager.Whisk_spending(GameSetting.priceBoostNoBurnX3);
                    // One purchase grants three uses of the boost.
                    GameConstan.AddNumberNotFire(3);
                    NotFireBoost.instance.Refresh();
                    GameSetting.LogEvent("Click_buy_booster1_lvlscreen_done", 1f);
                    ClosedInfo();
                    // The change log records LEVEL_SCREEN while a UIMapHandle instance exists and
                    // GAME_PAUSE otherwise; the entry is written after ClosedInfo because the
                    // close only starts a tween.
                    if (UIMapHandle.Instance) {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostNoBurnX3, GameUtils.GetBoosterNameByType(KindBoost.Boost1), BUY_LOCATION.LEVEL_SCREEN);
                    } else {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostNoBurnX3, GameUtils.GetBoosterNameByType(KindBoost.Boost1), BUY_LOCATION.GAME_PAUSE);
                    }
                } else {
                    // Without enough gems nothing is deducted and the popup stays open behind the
                    // IAP confirmation.
                    GameSetting.ShowConfirmIAP(true);
                }
                break;
            case 2:
                if (GameConstan.GetGem() >= GameSetting.priceBoostDoubleCoinX3) {
                    GameConstan.AddGem(-GameSetting.priceBoostDoubleCoinX3, true);
                    UnityAnalyticsManager.Whisk_spending(GameSetting.priceBoostDoubleCoinX3);
                    GameConstan.AddNumberDoubleCoin(3);
                    BoostDoubleCoin.instance.Refresh();
                    GameSetting.LogEvent("Click_buy_booster2_lvlscreen_done", 1f);
                    ClosedInfo();
                    if (UIMapHandle.Instance) {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostDoubleCoinX3, GameUtils.GetBoosterNameByType(KindBoost.Boost2), BUY_LOCATION.LEVEL_SCREEN);
                    } else {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostDoubleCoinX3, GameUtils.GetBoosterNameByType(KindBoost.Boost2), BUY_LOCATION.GAME_PAUSE);
                    }
                } else {
                    GameSetting.ShowConfirmIAP(true);
                }
                break;
            case 3:
                if (GameConstan.GetGem() >= GameSetting.priceBoostFastCookX3) {
                    GameConstan.AddGem(-GameSetting.priceBoostFastCookX3, true);
                    UnityAnalyticsManager.Whisk_spending(GameSetting.priceBoostFastCookX3);
                    GameConstan.AddNumberFastCook(3);
                    BoostFastCook.instance.Refresh();
                    GameSetting.LogEvent("Click_buy_booster3_lvlscreen_done", 1f);
                    ClosedInfo();
                    if (UIMapHandle.Instance) {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostFastCookX3, GameUtils.GetBoosterNameByType(KindBoost.Boost3), BUY_LOCATION.LEVEL_SCREEN);
                    } else {
                        ChangeLogHelper.AddBoosterChangeLog(EVENT_NAME.BUY_BOOST, -GameSetting.priceBoostFastCookX3, GameUtils.GetBoosterNameByType(KindBoost.Boost3), BUY_LOCATION.GAME_PAUSE);
                    }
                } else {
                    GameSetting.ShowConfirmIAP(true);
                }
                break;
            default:
                break;
        }
    }

    public void ClosedInfo() {
        blurBG.gameObject.SetActive(false);
        // Deactivation waits for the shrink tween to finish, while the blur above is hidden at
        // once.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => gameObject.SetActive(false));
        SoundManager.instance.SoundButtonClosed();
    }
}
