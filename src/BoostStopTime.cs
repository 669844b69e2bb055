/*
 * Happy-hour boost: one charge resets the order timers of waiting customers and holds them in a
 * happy-hour state until a countdown ends. ClickUsed flags every customer, resets the qualifying
 * timers and starts timeLeft. Update counts it down and, at zero with isUsed set, calls
 * RunTimeCharacter to undo the flags and visuals. isUsed blocks a second use while one runs. Start
 * hides the button before level 10 unless its tutorial was seen, and shows either the use or the
 * plus button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class BoostStopTime : MonoBehaviour
{
    public static BoostStopTime instance;
    public const string KeyStopTime = "BoostTimeCharacter";
    public Text txtNumber;
    public static int numberStopTime;
    public Text txtTimer;
    /// <summary>
    /// Seconds left in the active happy hour, or 0 when none runs.
    /// </summary>
    private float timeLeft;
    /// <summary>
    /// True from the click until the countdown ends. It blocks another use and triggers the restore
    /// in Update.
    /// </summary>
    public static bool isUsed;
    private PlayerController[] players;
    public GameObject btnUsed, btnPlus, popupBuyBoost;
    public AnimationButton1 animateButton;
    private void OnEnable()
    {
        instance = this;
    }
    void Start()
    {

        if (GameSetting.Num_Levels < 10 && !PlayerPrefs.HasKey("TutorialBoostHappyHour"))
        {
            gameObject.SetActive(false);
        }

        numberStopTime = PlayerPrefsX.GetInt(KeyStopTime, 3);
        txtNumber.text = numberStopTime.ToString();
        if (numberStopTime > 0)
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

    void Update()
    {
        if (timeLeft > 0)
        {
            // The countdown pauses while the boost tutorial is running.
            if (!TutorialBoostGamePlay.isTutorial)
            {
                timeLeft -= Time.deltaTime;
            }

            // Clamped so the label never shows negative time. The restore happens on the next
            // frame, in the else branch.
            if (timeLeft < 0)
            {
                timeLeft = 0;
            }
            txtTimer.text = GameConstan.convertTime(timeLeft);
        }
        else
        {
            if (isUsed)
            {
                isUsed = false;
                RunTimeCharacter();
            }
        }
    }

    public void ClickUsed()
    {
        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            return;
        }

        if (isUsed)
        {
            return;
        }

        if (numberStopTime > 0)
        {
            players = GameManage.instance.GetPlayer();

            // Happy hour boost update new feature to customer wont auto leave table
            for (int i = 0; i < players.Length; i++)
            {
                players[i].usedBoostTime = true;
                // isUsed is set only inside the loop, so with no customers nothing is spent.
                isUsed = true;

                // Only customers with an open order and at most TIME_CUS left get the happy-hour
                // look. On coin levels the timer becomes 0. Otherwise it becomes TIME_CUS × (100 −
                // PercentTimeBar) / 100, e.g. TIME_CUS 30 and PercentTimeBar 20 give 24.
                if (players[i].isOrder && players[i]._timeLeft <= GameSetting.TIME_CUS)
                {
                    players[i].spineHappyhour.SetActive(true);
                    if (GameSetting.LevelCoin())
                    {
                        players[i]._timeLeft = 0f;
                    }
                    else
                    {
                        players[i]._timeLeft = GameSetting.TIME_CUS * ((100f - GameSetting.PercentTimeBar) / 100f);
                    }
                    players[i]._OrderBanner.GetComponent<CountTimeOrder>().SetStateOrderHappyHour();
                }
            }

            if (isUsed)
            {
                timeLeft = GameSetting.timeStopBoost;

                numberStopTime--;
                txtNumber.text = numberStopTime.ToString();

                txtTimer.gameObject.SetActive(true);

                DataSyncUtils.SetInt(KeyStopTime, numberStopTime);
                // Start reruns to refresh the label and switch to the plus button after the last
                // charge.
                Start();
                ScaleButton();
                //DailyTaskControl 
                DailyTaskControl.DailyGoalUseHappyHour();
                DailyTaskControl.OnAddScoreUseXBoost();
                UnityAnalyticsManager.boost_playscreen_happyhour_clicked();
                if (GameSetting.isEndlessLv)
                {
                    //Achiment tracking
                    AchievementControl.AddScoreAchiment(AchievementType.Type52, 1);
                    UnityAnalyticsManager.Endless_boost_used(During_boost.happyHour);
                }
                else
                {
                    AchievementControl.AddScoreAchiment(AchievementType.Type5, 1);
                }

                // Track XBoost Change data
                SupportTracking.BoostChange(BOOST_CHANCE_TYPE.SPENT, BOOST_TYPE.HAPPY_HOUR, 1);
            }
        }
        else
        {
            popupBuyBoost.SetActive(true);
        }

    }

    /// <summary>
    /// Undoes ClickUsed for each current customer: clears the flag, restores the normal banner
    /// sprite, hides the happy-hour animation and lets CountTimeOrder reset the bar.
    /// </summary>
    public void RunTimeCharacter()
    {
        txtTimer.gameObject.SetActive(false);
        players = GameManage.instance.GetPlayer();
        for (int i = 0; i < players.Length; i++)
        {
            players[i].usedBoostTime = false;
            players[i]._OrderBanner.GetComponent<Image>().sprite = players[i].imgNormal;
            players[i].spineHappyhour.SetActive(false);
            players[i]._countTimeOrder.SetTimeBarAfterHappy();
        }
    }

    public void Refresh()
    {
        Start();
    }

    /// <summary>
    /// Uses the same guards as the groceries button before opening the buy popup.
    /// </summary>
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

        popupBuyBoost.SetActive(true); ;
    }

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
