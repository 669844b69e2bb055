/*
 * Drives a numbered map tutorial whose steps are GameObjects in the Tutorial array. SetStep
 * enables this panel, stores the step in static currentStep, raises the static isTutorialMap flag
 * and shows only the chosen panel through ActiveStep. Some steps also send analytics, persist a
 * flag, move the map or simulate a click. Button handlers on the panels either move to another
 * step or finish the tutorial. The finish methods clear isTutorialMap, usually hide the panel,
 * persist a completion key through DataSyncUtils and hand over to the level screen, boosts,
 * endless mode or rating. Other scripts reach it through the static instance.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using EasyMobile;

public class TutorialMap : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable, so it refers to the most recently enabled copy and is not cleared when that
    /// copy is disabled.
    /// </summary>
    public static TutorialMap instance;
    /// <summary>
    /// Indexed directly by step number, so steps 0 to 43 need at least 44 entries; entries 28 and
    /// 42 must contain the children looked up by name below.
    /// </summary>
    public GameObject[] Tutorial;
    /// <summary>
    /// Static, so other scripts can read the current step without a reference to this object.
    /// </summary>
    public static int currentStep;
    public static bool isTutorialMap;
    public Text txtGoal;
    [SerializeField]
    private GameObject hand42;
    [SerializeField]
    private Text txtStep42;
    [SerializeField]
    private Text txtStep43;

    void OnEnable()
    {
        instance = this;
    }
    void Start()
    {
        // Zero offsets put the rect's edges exactly on its anchors, so with stretched anchors it
        // covers the parent.
        gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        isTutorialMap = false;
    }
    /// <summary>
    /// Values outside 0 to 43 fall to the default case: the object is still enabled and
    /// isTutorialMap set, but ActiveStep is not called, so whichever panel was shown before stays
    /// shown.
    /// </summary>
    public void SetStep(int step)
    {
        gameObject.SetActive(true);
        // Each case assigns currentStep again with the same value.
        currentStep = step;
        isTutorialMap = true;
        switch (step)
        {
            case 0:
                currentStep = 0;
                ActiveStep(0);
                break;
            case 1:
                currentStep = 1;
                ActiveStep(1);

                break;
            case 2:
                currentStep = 2;
                ActiveStep(2);
                break;
            case 3:
                currentStep = 3;
                ActiveStep(3);
                break;
            case 4:
                currentStep = 4;
                ActiveStep(4);
                break;
            case 5:
                currentStep = 5;
                ActiveStep(5);
                UnityAnalyticsManager.tutorial_17();
                break;
            case 6:
                currentStep = 6;
                ActiveStep(6);
                break;
            case 7:
                currentStep = 7;
                ActiveStep(7);
                // Level-8 tutorial is marked done before the cupcake button is clicked in code.
                DataSyncUtils.SetInt("TutorialLevel8", 1);
                CupcakeManage.intance.ClickBtnCupcake();
                UnityAnalyticsManager.tutorial_13();

                break;
            case 8:
                currentStep = 8;
                ActiveStep(8);
                break;
            case 9:
                currentStep = 9;
                ActiveStep(9);
                UnityAnalyticsManager.tutorial_04();
                break;
            case 10:
                currentStep = 10;
                ActiveStep(10);
                // Fills the placeholder of the Tutorial8 text with GameSetting.STAR1.
                txtGoal.text = string.Format(LocalizationText.GetText("Tutorial8"), GameSetting.STAR1);
                break;
            case 11:
                currentStep = 11;
                ActiveStep(11);
                UnityAnalyticsManager.tutorial_07();
                break;
            case 12:
                currentStep = 12;
                ActiveStep(12);
                UnityAnalyticsManager.tutorial_09();
                break;
            case 13:
                currentStep = 13;
                ActiveStep(13);
                break;
            case 14:
                currentStep = 14;
                ActiveStep(14);
                break;
            case 15:
                currentStep = 15;
                ActiveStep(15);
                break;
            case 16:
                currentStep = 16;
                ActiveStep(16);
                break;
            case 17:
                currentStep = 17;
                ActiveStep(17);
                UnityAnalyticsManager.tutorial_18();
                break;
            case 18:
                currentStep = 18;
                ActiveStep(18);
                break;
            case 19:
                currentStep = 19;
                ActiveStep(19);
                break;
            case 20:
                currentStep = 20;
                ActiveStep(20);
                break;
            case 21:
                currentStep = 21;
                // The grid is moved before the step-21 panel appears.
                LoadData.instance.grid.transform.localPosition = new Vector3(1280, 384, 0);
                ActiveStep(21);
                break;
            case 22:
                currentStep = 22;
                ActiveStep(22);
                UnityAnalyticsManager.tutorial_21();
                break;
            case 23:
                currentStep = 23;
                ActiveStep(23);
                break;
            case 24:
                currentStep = 24;
                ActiveStep(24);
                break;
            case 25:
                currentStep = 25;
                ActiveStep(25);
                UnityAnalyticsManager.tutorial_10();
                break;
            case 26:
                currentStep = 26;
                ActiveStep(26);
                GridMapControl.instance.dragLevel[0].AutoClickLevel();
                break;
            case 27:
                currentStep = 27;
                ActiveStep(27);
                UnityAnalyticsManager.tutorial_20();
                break;
            case 28:
                currentStep = 28;
                ActiveStep(28);

                // Scans LevelUp1 to LevelUp15 for the first value of 2; e.g. LevelUp1 and LevelUp2
                // at 0 and LevelUp3 at 2 give 3. With no match it stays 1.
                int levelUnlock = 1;
                for (int i = 1; i < 16; i++)
                {
                    if (PlayerPrefsX.GetInt("LevelUp" + i, 0) == 2)
                    {
                        levelUnlock = i;
                        break;
                    }

                }
                Text text28 = Tutorial[28].transform.Find("bubble/Text").GetComponent<Text>();
                text28.text = string.Format(LocalizationText.GetText("Tutorial59"), levelUnlock);
                // Best-fit text sizing is switched off for Japanese and Chinese.
                if (LocalizationText.GetLanguage() == LanguageCode.JA.ToString() || LocalizationText.GetLanguage() == LanguageCode.CN.ToString())
                {
                    text28.resizeTextForBestFit = false;
                }
                break;
            case 29:
                currentStep = 29;
                ActiveStep(29);
                int levelUnlock1 = 1;
                for (int i = 1; i < 16; i++)
                {
                    if (PlayerPrefsX.GetInt("LevelUp" + i, 0) == 2)
                    {
                        levelUnlock1 = i;
                        break;
                    }

                }
                // Level numbers start at 1 and dragLevel starts at 0: a result of 3 clicks
                // dragLevel[2], and no match clicks dragLevel[0].
                GridMapControl.instance.dragLevel[levelUnlock1 - 1].AutoClickLevel();
                break;
            case 30:
                currentStep = 30;
                ActiveStep(30);
                break;
            case 31:
                currentStep = 31;
                ActiveStep(31);
                break;
            case 32:
                currentStep = 32;
                ActiveStep(32);
                break;
            case 33:
                currentStep = 33;
                ActiveStep(33);
                break;
            case 34:
                currentStep = 34;
                ActiveStep(34);
                UnityAnalyticsManager.tutorial_16();
                break;
            case 35:
                currentStep = 35;
                ActiveStep(35);
                UnityAnalyticsManager.tutorial_23();
                break;
            case 36:
                currentStep = 36;
                ActiveStep(36);
                break;
            case 37:
                currentStep = 37;
                ActiveStep(37);
                break;
            case 38:
                currentStep = 38;
                ActiveStep(38);
                UnityAnalyticsManager.tutorial_12();
                break;
            case 39:
                currentStep = 39;
                ActiveStep(39);
                break;
            case 40:
                currentStep = 40;
                ActiveStep(40);
                break;
            case 41:
                currentStep = 41;
                ActiveStep(41);
                break;
            case 42:
                currentStep = 42;
                // The hand and its "black" sibling are moved to the endless button's world
                // position, so they line up with the button wherever the map layout puts it.
                Vector3 PosTutorialHand = GridMapControl.instance.btnEnless.transform.position;
                Tutorial[42].transform.Find("hand42").position = PosTutorialHand;
                Tutorial[42].transform.Find("black").position = PosTutorialHand;
                // Both text changes happen before ActiveStep shows the panel.
                txtStep42.text = LocalizationText.GetText("Tutorial92") + " " + LocalizationText.GetText("Tutorial93");
                if (LocalizationText.GetLanguage() == LanguageCode.JA.ToString() || LocalizationText.GetLanguage() == LanguageCode.CN.ToString())
                {
                    txtStep42.resizeTextForBestFit = false;
                }

                ActiveStep(42);
                break;
            case 43:
                currentStep = 43;
                txtStep43.text = LocalizationText.GetText("Tutorial94") + " " + LocalizationText.GetText("Tutorial95");
                if (LocalizationText.GetLanguage() == LanguageCode.JA.ToString() || LocalizationText.GetLanguage() == LanguageCode.CN.ToString())
                {
                    txtStep43.resizeTextForBestFit = false;
                }
                ActiveStep(43);
                break;
            default:
                break;
        }
    }
    public void ScreenUpgrade()
    {
        LevelScreen.instance.UpgradeScene();
    }
    /// <summary>
    /// Maps 1, 2 and 3 to ClickUsed on three boost singletons; any other value does nothing.
    /// ClickUsedBoost below uses the same mapping.
    /// </summary>
    public void TutorialBoost(int typeBoost)
    {
        switch (typeBoost)
        {
            case 1:
                NotFireBoost.instance.ClickUsed();
                break;
            case 2:
                BoostDoubleCoin.instance.ClickUsed();
                break;
            case 3:
                BoostFastCook.instance.ClickUsed();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks the completion key from the current level number: 6, 12 or 19, and level 19 also
    /// reports completion of the whole tutorial. For other levels nothing is persisted, but play
    /// still starts.
    /// </summary>
    public void ClickPlay()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
        if (GameSetting.Num_Levels == 6)
        {
            DataSyncUtils.SetInt("TutorialLevel6", 1);
        }
        else if (GameSetting.Num_Levels == 12)
        {
            DataSyncUtils.SetInt("TutorialLevel12", 1);
        }
        else if (GameSetting.Num_Levels == 19)
        {
            DataSyncUtils.SetInt("TutorialLevel19", 1);
            UnityAnalyticsManager.tutorial_complete();
        }
        LevelScreen.instance.Play();
    }
    public void ClickUsedBoost(int typeBoost)
    {
        switch (typeBoost)
        {
            case 1:
                NotFireBoost.instance.ClickUsed();
                break;
            case 2:
                BoostDoubleCoin.instance.ClickUsed();
                break;
            case 3:
                BoostFastCook.instance.ClickUsed();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The chosen panel is shown first and every other one hidden; an index outside the array
    /// throws before any panel is hidden. No slot may be null here, whereas
    /// TutorialTrash.ActiveTutorial skips null slots.
    /// </summary>
    public void ActiveStep(int number)
    {
        Tutorial[number].SetActive(true);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            if (i != number)
            {
                Tutorial[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The style string is also the persisted key. Only the level-13 and level-8 keys reopen the
    /// level screen, and only while LoadData.fromUgrade is true.
    /// </summary>
    public void FinishTutorial(string style)
    {
        DataSyncUtils.SetInt(style, 1);

        isTutorialMap = false;
        gameObject.SetActive(false);
        if (style == "TutorialLevel13" || style == "TutorialLevel8")
        {
            if (LoadData.fromUgrade == true)
            {
                LoadData.instance.CallLevelScreen();
            }
        }
    }
    /// <summary>
    /// Hides every step panel but leaves this GameObject active, unlike FinishTutorial.
    /// </summary>
    public void FinishTutorialSubHeart()
    {
        DataSyncUtils.SetInt("TutorialSubHeart", 1);
        isTutorialMap = false;
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(false);
        }
    }
    /// <summary>
    /// Only persists the key and clears the flag; panels and the active state stay as they are.
    /// </summary>
    public void FinishTutorialBoost(string style)
    {
        DataSyncUtils.SetInt(style, 1);
        isTutorialMap = false;
    }
    /// <summary>
    /// With more than five levels unlocked it only hides panel 4. Otherwise it runs the first
    /// unlock, refreshes the level list, persists TutorialCard and clears the flag, matching
    /// TutorialUnlockLevel.ClickButton.
    /// </summary>
    public void FinishTutorialUnlockCard()
    {
        if (GameConstan.GetLevelUnlock() > 5)
        {
            Tutorial[4].SetActive(false);
        }
        else
        {
            LoadData.instance.unlock1.ClickUnlock();
            LoadData.instance.LoadShowLevel();
            DataSyncUtils.SetInt("TutorialCard", 1);
            isTutorialMap = false;
            Tutorial[4].SetActive(false);
        }

    }

    public void FinishTutorialEnterStar1()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialEnterStar1", 1);
        LevelScreen.instance.Play();
    }
    public void FinishTutorialEnterStar2()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialEnterStar2", 1);
        LevelScreen.instance.Play();
    }
    /// <summary>
    /// Grants 500 coins, reports them and refreshes the top-bar counters; the level screen is
    /// reopened only while fromUgrade is true.
    /// </summary>
    public void FinishTutorialLost()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialLost", 1);
        GameConstan.AddCoin(500, true);
        UnityAnalyticsManager.Coin_earning(500);
        TopBarMap.instance.updateCoinGem();
        if (LoadData.fromUgrade == true)
        {
            LoadData.instance.CallLevelScreen();
        }

    }

    public void onClickSpinButton()
    {
        // The spin starts before this panel hides itself.
        WheelScene.instance.spinWheel.Spin();
        isTutorialMap = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The key is built from the id, e.g. 8 gives "TutorialLevel8".
    /// </summary>
    public void onCompleteTutorial(int id)
    {
        DataSyncUtils.SetInt("TutorialLevel" + id, 1);
        isTutorialMap = false;
        gameObject.SetActive(false);
    }

    public void LoadDecorateScene1()
    {
        MapController.instance.LoadDecorateBurger();
    }

    public void ClickStep22()
    {
        // The restaurant id is set to 2 before the unlock popup opens; step 23 then waits for
        // ClickStep23 to persist TutorialOpenRestaurant and press the unlock button.
        GameSetting.idRestaurant = 2;
        CanvasPopupMap.intance.ShowUnlockRes();
        SetStep(23);
    }

    public void ClickStep23()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialOpenRestaurant", 1);
        UnlockRestaurant.intance.ClickButton();
    }


    public void ClickStep44()
    {
        ScrollNavication.intance.ClickButton();
        // Navigation opens first, then its grid is placed at anchored position (0, 130).
        ScrollNavication.intance.viewGridNavi.anchoredPosition = new Vector2(0, 130);
    }

    /// <summary>
    /// Both answers to the rating prompt mark TutorialLevel13 done. With internet it opens the
    /// store page and records isAlreadyRateGame; without internet it shows the map's rate button
    /// and the no-internet popup.
    /// </summary>
    public void ClickbtnSureStep5()
    {
        DataSyncUtils.SetInt("TutorialLevel13", 1);
        isTutorialMap = false;
        if (SkeletonIRVExample.HasInternet())
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cookinggame");
            DataSyncUtils.SetInt("isAlreadyRateGame", 1);

        }
        else
        {
            MapController.instance.btnRate.SetActive(true);
            GameSetting.showNoInternetPopup();
        }
        gameObject.SetActive(false);
    }

    public void FinishStep40()
    {
        isTutorialMap = false;
        gameObject.SetActive(false);
    }

    public void ClickbtnLaterStep5()
    {
        DataSyncUtils.SetInt("TutorialLevel13", 1);
        isTutorialMap = false;
        MapController.instance.btnRate.SetActive(true);
        gameObject.SetActive(false);
    }

    public void ShowGiftBoxRate()
    {
        DataSyncUtils.SetInt("TutorialLevel13", 1);
        // A reward of 20 whisk and 3 boostPan is passed to the gift box together with 8; onInit
        // logs the whisk change when whisk is positive, which it is here, and claiming moves to
        // step 5.
        ModelReward modelReward = new ModelReward();
        modelReward.whisk = 20;
        modelReward.boostPan = 3;

        UIManager.Instance.CreateGiftBoxAutoDestroy(this.transform, modelReward, 8,
            onClaim: () =>
            {
                SetStep(5);
            },
            onInit: () =>
            {
                if (modelReward.whisk > 0)
                {
                    ChangeLogHelper.AddChangeLog(EVENT_NAME.RATE_REWARD, modelReward.whisk);
                    MyFirebaseTracking.WhiskChange(EVENT_NAME.RATE_REWARD, addWhisk: modelReward.whisk);

                }
            });
    }

    void ShowPopupRate()
    {
        gameObject.SetActive(false);
        CanvasPopupMap.intance.ShowPopupRating();
        MapController.instance.btnRate.SetActive(true);
    }

    public void ClickOpenEndless()
    {
        EndlessMapControl.instance.ClickEndlessTutorial();
        // Step 43 is shown after the endless tutorial is opened on its own control.
        SetStep(43);
    }

    public void ClickPlayEndless()
    {
        isTutorialMap = false;
        // Sets the endless unlock key to 0, adds 3 tickets, persists KEY_OPEN_ENDLESS, refreshes
        // the goal popup and turns on endless tutorial mode, then uploads player data to the cloud
        // before hiding.
        SupportEndless.SetKeyUnlockEndless(0);
        SupportEndless.AddTicketEndless(3);
        DataSyncUtils.SetInt("KEY_OPEN_ENDLESS", 1);
        PopupGoalEndless.instance.UpdateStatusUnlock();
        SupportEndless.isTutorial = true;
        PlayerGameData.UpDataToCloud();
        gameObject.SetActive(false);

    }

}
