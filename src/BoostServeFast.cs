/*
 * Groceries boost button: one charge completes the orders of every customer waiting for food.
 * Start hides the button before level 15 unless its tutorial was seen, loads the charges and shows
 * either the use or the plus button. ClickUsed spends a charge, sends a cupcake to each served
 * customer and updates tasks, achievements and tracking. With no charges, or through
 * ClickButtonAdd, the buy popup opens. The count uses the same key string as BoostFastFood.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class BoostServeFast : MonoBehaviour
{
    public static BoostServeFast instance;
    public const string KeyServeFast = "BoostFastFood";
    public Text textNumber;
    public static int numberFastFood;
    /// <summary>
    /// Set when any customer is served in one click, and cleared before the charge is spent, so
    /// several customers cost one charge.
    /// </summary>
    public static bool isUsed;
    public GameObject btnUsed, btnPlus, popupBuyBoost;

    private void OnEnable()
    {
        instance = this;
    }

    void Start()
    {

        if (GameSetting.Num_Levels < 15 && !PlayerPrefs.HasKey("TutorialBoostGroceries"))
        {
            gameObject.SetActive(false);
        }

        // Defaults to 3 when the key is absent.
        numberFastFood = PlayerPrefsX.GetInt(KeyServeFast, 3);
        textNumber.text = numberFastFood.ToString();
        if (numberFastFood > 0)
        {
            btnUsed.SetActive(true);
            btnPlus.SetActive(false);
        }
        else
        {
            btnUsed.SetActive(false);
            btnPlus.SetActive(true);
        }

        if (GameSetting.ScreenIpad())
        {
            popupBuyBoost.transform.localPosition = new Vector3(-120, 0, 0);
        }

    }

    public void ClickUsed()
    {
        // Ignored after game over, while _StateGame is true (BoostFixError sets it while open), or
        // while the buy-error popup is showing.
        if (GameSetting._gameState == GameSetting.GameState.isGameover || GameManage.instance._StateGame == true || GameManage.instance.popupBuyError.active)
        {
            return;
        }

        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            return;
        }

        // During a tutorial, the button works only in the boost tutorial.
        if (GameSetting.isTutorial() && !TutorialBoostGamePlay.isTutorial)
        {
            return;
        }

        if (numberFastFood > 0)
        {
            PlayerController[] players = GameManage.instance.GetPlayer();

            for (int i = 0; i < players.Length; i++)
            {
                // A customer is waiting if any of the first three food slots is nonzero. Example:
                // three customers, two with orders: both are completed, two cupcakes fly, and
                // charges drop from 3 to 2. If no one is waiting, nothing is spent.
                if (players[i].idFood[0] != 0 || players[i].idFood[1] != 0 || players[i].idFood[2] != 0)
                {
                    players[i].CompleteOder();
                    isUsed = true;

                    // The icon starts at the world point under the pointer and flies to the
                    // customer set as its target.
                    Vector3 posTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    GameObject Icon_demo = Instantiate(UIGamePlay.instance.food_cupcake, new Vector3(posTouch.x, posTouch.y, 0), Quaternion.identity);
                    Icon_demo.transform.SetParent(this.transform);
                    Icon_demo.GetComponent<MoveFoodCupCake>()._target = players[i].transform;

                }
            }

            if (isUsed)
            {
                isUsed = false;

                numberFastFood--;
                textNumber.text = numberFastFood.ToString();
                DataSyncUtils.SetInt(KeyServeFast, numberFastFood);
                TopBar.instance.updateProgressCoin();

                //DailyTaskControl 
                DailyTaskControl.DailyGoalUseGroceries();
                DailyTaskControl.OnAddScoreUseXBoost();
                UnityAnalyticsManager.boost_playscreen_groceries_clicked();
                // Refresh reruns Start, which re-reads the count and switches to the plus button
                // at 0.
                Refresh();
                ScaleButton();

                if (GameSetting.isEndlessLv)
                {
                    //Achiment tracking
                    AchievementControl.AddScoreAchiment(AchievementType.Type52, 1);
                    UnityAnalyticsManager.Endless_boost_used(During_boost.grocery);
                }
                else
                {
                    AchievementControl.AddScoreAchiment(AchievementType.Type6, 1);
                }


                // Track XBoost Change data
                SupportTracking.BoostChange(BOOST_CHANCE_TYPE.SPENT, BOOST_TYPE.GROSERY, 1);
            }
        }
        else
        {
            popupBuyBoost.SetActive(true);
        }
    }

    public void Refresh()
    {
        Start();
    }

    public void ClickButtonAdd()
    {
        if (GameSetting._gameState == GameSetting.GameState.isGameover || GameManage.instance._StateGame == true || GameManage.instance.popupBuyError.active)
        {
            return;
        }

        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            return;
        }
        popupBuyBoost.SetActive(true);
    }

    /// <summary>
    /// Squash and stretch: 1.03 by 0.97, then 0.97 by 1.03, then back to 1, over 0.45 s on
    /// estimated time. It is skipped if a tween is already running.
    /// </summary>
    void ScaleButton()
    {
        if (!LeanTween.isTweening(gameObject))
        {
            LeanTween.scale(transform.gameObject, new Vector3(1.03f, 0.97f, 1), 0.1f).setEase(LeanTweenType.easeInBack).setUseEstimatedTime(true).setOnComplete(() =>
            {
                LeanTween.scale(transform.gameObject, new Vector3(0.97f, 1.03f, 1), 0.15f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(() =>
                {
                    LeanTween.scale(transform.gameObject, Vector3.one, 0.2f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
                });
            });
        }
    }
}
