/*
 * Drives the level-screen button for the fast-cook boost. It shows the boost as locked until level
 * 19 or its tutorial, as buyable when no uses are left, or as a toggle. OnEnable picks the state
 * from whether a running game already has GameConstan.fastCooking set, then from the unlock rule
 * and the stored count. Refresh re-reads the count after a purchase. ClickUsed flips the static
 * isUsed and copies it into GameConstan.fastCooking and GameSetting.useBoost3, with matching
 * visuals, analytics and level-screen updates. The stored count is never decremented here.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BoostFastCook : MonoBehaviour
{
    public Image imageLock;
    public Image itemBoost;
    public Text numberText;
    public GameObject btnBuyBoost;
    public GameObject UsedBoost;
    public GameObject popUpBuyBoost;
    public GameObject blueBG;
    public GameObject iconUsed;
    public GameObject objIcon;
    public GameObject iconBoostNormal;
    public GameObject popupBuy;
    /// <summary>
    /// Static toggle shared by every instance. It is cleared only in OnEnable's inactive branch.
    /// </summary>
    public static bool isUsed;
    /// <summary>
    /// True only when the boost was switched on while a GameManage instance exists.
    /// </summary>
    public static bool isUsedFromPause;
    public static bool isTutorial;
    public static BoostFastCook instance;
    /// <summary>
    /// Cached count read by ClickUsed. The locked branch never loads it, so it stays 0 and clicks
    /// return early.
    /// </summary>
    private int numberBoost;
    [SerializeField] private Sprite bgTouch;
    [SerializeField] private Sprite bgNormal;
     [SerializeField] private Image bg;
    [SerializeField] private GameObject Check = default;



    private void OnEnable()
    {
        instance = this;
        isUsedFromPause = false;
                Check.SetActive(false);


        // If a running game already uses the boost, the item stays marked as used and its Button
        // is disabled for the rest of the level.
        if (GameManage.instance && GameConstan.fastCooking)
        {
            blueBG.SetActive(false);
             Check.SetActive(true);
            bg.sprite = bgTouch;
            if (objIcon)
            {
                iconBoostNormal.SetActive(false);
                Check.SetActive(true);
                objIcon.SetActive(true);
                bg.sprite = bgTouch;
            }
            itemBoost.gameObject.GetComponent<Button>().enabled = false;
            numberBoost = GameConstan.GetNumberFastCook();
            btnBuyBoost.SetActive(false);
            UsedBoost.SetActive(true);
            numberText.text = "" + numberBoost;
        }
        else
        {
            isUsed = false;
            // Otherwise both flags are reset so the choice from a previous level is not kept.
            GameConstan.fastCooking = false;
            if (objIcon)
            {
                objIcon.SetActive(false);
                iconBoostNormal.SetActive(true);
                bg.sprite = bgNormal;
            }
            // && binds before ||. The item is locked when the tutorial key is missing and the
            // level is below 19, or in any endless level. Level 10 without the key is locked,
            // level 10 with it is open, and endless is always locked.
            if ((!PlayerPrefs.HasKey("TutorialLevel19")) && (GameSetting.Num_Levels < 19) || GameSetting.isEndlessLv)
            {
                imageLock.gameObject.SetActive(true);
                itemBoost.gameObject.SetActive(false);
            }
            else
            {
                imageLock.gameObject.SetActive(false);
                itemBoost.gameObject.SetActive(true);
                blueBG.SetActive(true);
                if (iconUsed)
                {
                    iconUsed.SetActive(false);
                }
                numberBoost = GameConstan.GetNumberFastCook();
                // With zero uses the buy button replaces the use control.
                if (numberBoost == 0)
                {
                    btnBuyBoost.SetActive(true);
                    UsedBoost.SetActive(false);
                }
                else
                {
                    btnBuyBoost.SetActive(false);
                    UsedBoost.SetActive(true);
                    numberText.text = "" + numberBoost;
                }
            }
        }
    }
    public void Refresh()
    {
        // Re-reads storage after a purchase so the cached count used by ClickUsed is current.
        numberBoost = GameConstan.GetNumberFastCook();
        if (numberBoost == 0)
        {
            btnBuyBoost.SetActive(true);
            UsedBoost.SetActive(false);
        }
        else
        {
            btnBuyBoost.SetActive(false);
            UsedBoost.SetActive(true);
            numberText.text = "" + numberBoost;
        }
    }
    public void ClickUsed()
    {
        SoundManager.instance.SoundBoostClick();
        // No uses means only the click sound plays.
        if (numberBoost == 0) return;
        isUsed = !isUsed;
        if (isUsed)
        {
            blueBG.SetActive(false);
            GameConstan.fastCooking = true;
            GameSetting.useBoost3 = true;
            Check.SetActive(true);
            ScaleButton();
           bg.sprite = bgTouch;
            if (objIcon)
            {
                objIcon.SetActive(true);
                iconBoostNormal.SetActive(false);

            }
            GameSetting.LogEvent(("Click_use_booster3_lvlscreen"), 1);
            UnityAnalyticsManager.boost_lvscreen_flashfry_clicked();

            if (GameManage.instance)
            {
                isUsedFromPause = true;
            }
            // Outside the tutorial the label shows the count left after this use, for example 2
            // becomes "1". Switching off puts back "2".
            if (!isTutorial)
            {
                numberText.text = "" + (numberBoost - 1).ToString();

            }
            // When the map's recommended boost is TIME, the recommendation group hides while this
            // boost is on and reappears when it is switched off.
            if (MapController.instance && GameSetting._boost_recoment == GameSupport.BOOST_RECOMENT.TIME)
            {
                LevelScreen.instance.groupRecoment.SetActive(false);
            }
            if (LevelScreen.instance)
            {
                LevelScreen.instance.OnShowBoostDescription(GameSupport.BOOST_RECOMENT.TIME);
            }

        }
        else
        {
            blueBG.SetActive(true);

            GameConstan.fastCooking = false;
            GameSetting.useBoost3 = false;
            ScaleButton();
            Check.SetActive(false);
            bg.sprite = bgNormal;
            if (objIcon)
            {
                objIcon.SetActive(false);
                iconBoostNormal.SetActive(true);
            }
            // In a running game, switching off also hides the in-use icon.
            if (GameManage.instance)
            {
                isUsedFromPause = false;
                iconUsed.SetActive(false);
            }
            numberText.text = "" + numberBoost.ToString();
            if (MapController.instance && GameSetting._boost_recoment == GameSupport.BOOST_RECOMENT.TIME)
            {
                LevelScreen.instance.groupRecoment.SetActive(true);
            }
            if (LevelScreen.instance)
            {
                LevelScreen.instance.OnHideBoostDescription();
            }
        }
    }
    public void ClickBuy()
    {
        SoundManager.instance.SoundButtonClick();
        // Stores 3 in GameSetting.chooseBoost before showing the purchase popup.
        GameSetting.chooseBoost = 3;
        GameSetting.LogEvent(("Click_buy_booster3_lvlscreen"), 1);

        popupBuy.SetActive(true);

    }
    public void CallBoostShop()
    {
        // Sets the flag that BoostShopControler.closeBoostShop checks when the shop closes.
        GameSetting._callBoostShop = true;
        GameSetting.BoostShopShow();
    }
    /// <summary>
    /// After 0.8 seconds the button pulses in scale, a star effect spawns at its center, and the
    /// tutorial map advances to step 7.
    /// </summary>
    IEnumerator AnimationOpen()
    {
        yield return new WaitForSeconds(.8f);
        LeanTween.scale(gameObject, new Vector3(1.2f, 1.1f, 1f), .3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, Vector3.one, .3f).setEase(LeanTweenType.easeOutBack);
        });

        GameObject starUpgrade = (GameObject)Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity);
        // Local scale and position are reset after parenting so the effect is centered on the
        // button.
        starUpgrade.transform.parent = transform;
        starUpgrade.transform.localScale = Vector3.one;
        starUpgrade.transform.localPosition = Vector3.zero;
        starUpgrade.SetActive(true);

        TutorialMap.instance.SetStep(7);
    }

    void ScaleButton()
    {
        // A new pulse starts only when no tween runs on this object. Estimated time keeps it
        // animating when the time scale is zero.
        if (!LeanTween.isTweening(transform.gameObject))
        {
            LeanTween.scale(transform.gameObject, new Vector3(1.03f, .97f, 1f), 0.1f).setEase(LeanTweenType.easeInBack).setUseEstimatedTime(true).setOnComplete(() =>
              {
                  LeanTween.scale(transform.gameObject, new Vector3(.97f, 1.03f, 1f), 0.15f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(() =>
                  {
                      LeanTween.scale(transform.gameObject, Vector3.one, .2f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
                  });
              });
        }
    }
}
