/*
 * Popup that sells three uses of one boost for 5 gems. The boost is chosen by the kindBoost string
 * set on the component. With fewer than 5 gems it opens the gem shop instead. Otherwise a purchase
 * happens only when the stored count of that boost is zero; the matching boost button then
 * refreshes and the top bar's gem text updates. Every path ends with the popup hidden at zero
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyBoost : MonoBehaviour
{
    public static BuyBoost instance;
    public string kindBoost;
    [SerializeField] private GameObject GemShop;

    private void OnEnable()
    {
        instance = this;
        // Grows from whatever scale it was hidden at, normally zero, so each opening animates in.
        LeanTween.scale(gameObject, Vector3.one, .2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
    }

    public void ClickBuyBoost()
    {
        SoundManager.instance.SoundButtonClick();
        // For example, 4 gems opens the gem shop. The popup is zeroed and hidden so it grows again
        // next time it opens.
        if (GameConstan.GetGem() < 5)
        {
            GemShop.SetActive(true);
            gameObject.transform.localScale = Vector3.zero;
            gameObject.SetActive(false);

            return;
        }

        // A kindBoost that matches none of the cases charges nothing and just closes the popup.
        switch (kindBoost)
        {
            case "NotFire":
                // When uses are still left, the click closes the popup without charging, so the
                // stock is topped up only from zero.
                if (GameConstan.GetNumberNotFire() == 0)
                {
                    GameConstan.AddNumberNotFire(3);
                    GameConstan.AddGem(-5, true);
                    UnityAnalyticsManager.Whisk_spending(5);
                    NotFireBoost.instance.Refresh();
                    TopBarMap.instance.txtGems.text = "" + GameConstan.GetGem();
                }

                break;
            case "DoubleCoin":
                if (GameConstan.GetNumberDoubleCoin() == 0)
                {
                    GameConstan.AddNumberDoubleCoin(3);
                    GameConstan.AddGem(-5, true);
                    UnityAnalyticsManager.Whisk_spending(5);
                    BoostDoubleCoin.instance.Refresh();
                    TopBarMap.instance.txtGems.text = "" + GameConstan.GetGem();
                }

                break;
            case "FastCook":
                if (GameConstan.GetNumberFastCook() == 0)
                {
                    GameConstan.AddNumberFastCook(3);
                    GameConstan.AddGem(-5, true);
                    UnityAnalyticsManager.Whisk_spending(5);
                    BoostFastCook.instance.Refresh();
                    TopBarMap.instance.txtGems.text = "" + GameConstan.GetGem();
                }

                break;
        }

        // Zero scale before deactivating matches the grow-in tween in OnEnable.
        gameObject.transform.localScale = Vector3.zero;
        gameObject.SetActive(false);
    }

    public void ClosedPopup()
    {
        // Shrinks over 0.2 seconds of unscaled time and deactivates when the tween finishes.
        LeanTween.scale(gameObject, Vector3.zero, .2f).setUseEstimatedTime(true)
            .setEase(LeanTweenType.easeInBack).setOnComplete(() => { gameObject.SetActive(false); });
        SoundManager.instance.SoundButtonClosed();
    }
}
