/*
 * Drives the popup shown before a level starts. Each time it is enabled, OnEnable picks normal or
 * hard styling, shows locks or a gift, and enables the upgrade and decorate buttons from saved
 * progress. It also starts any map tutorial due for this level, scales the panel in, and fills the
 * goal area through SetGoalData, which may queue a boost suggestion. SetData writes the current
 * restaurant's pan and dish counts, and the upgrade levels saved under the keys its upgrade screen
 * writes (1 when never saved), into the statics its kitchen reads. Play, UpgradeScene and
 * LoadDecorateScene map the level number onto the same nine level bands and pass a scene index to
 * GameSupport.GameSupportUI.OnLoadNextScene. Shared state is mostly GameSetting statics,
 * PlayerPrefs keys and TutorialMap's static flags, so the order of calls inside OnEnable matters.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Implements IPointerDownHandler only so that any press on the popup hides the goal info tooltips,
/// in OnPointerDown.
/// </summary>
public class LevelScreen : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    private UIQuestWeekend uiQuestWeekend;
    [SerializeField]
    private Image imgLock1;
    [SerializeField]
    private Image imgLock2;
    [SerializeField]
    private Image imgGift;
    [SerializeField]
    private RectTransform rectHand;
    [SerializeField]
    private Text txtLevel;
    [SerializeField]
    private Text txtTarget;
    [SerializeField]
    private Text txtLevelHard;
    [SerializeField]
    private GameObject loading;
    public Image blue;
    public Image imgLevelType;
    private bool loadScene;
    public static int numberStar;
    public AudioSource audio;
    /// <summary>
    /// Points at the most recently enabled popup, because OnEnable overwrites it on every
    /// activation.
    /// </summary>
    public static LevelScreen instance;
    [SerializeField]
    private GameObject btnUpgrade;
    [SerializeField]
    private GameObject btnDecorate;
    [SerializeField]
    private GameObject imgAlert;
    [SerializeField]
    private Image iconIsFinish;
    [SerializeField]
    private Image iconType;
    [SerializeField]
    private Image iconType2;
    [SerializeField]
    private Text missonText;
    [SerializeField]
    private Text missonInfoText;
    [SerializeField]
    private Text infoLvText1;
    [SerializeField]
    private Text infoLvText2;
    [SerializeField]
    private Image imgBlack;
    [SerializeField]
    private GameObject panelObject;
    [SerializeField]
    private int scene = 2;
    [SerializeField]
    private Image imgGoal;
    [SerializeField]
    private Image imgClose;
    [SerializeField]
    private Image imgStar;
    [SerializeField]
    private Image imgTitle;
    [SerializeField]
    private Sprite spriteClock;
    [SerializeField]
    private Sprite spriteCustomer;
    [SerializeField]
    private Sprite bgNormal;
    [SerializeField]
    private Sprite bgHard;
    [SerializeField]
    private Sprite sprCloseHard;
    [SerializeField]
    private Sprite sprCloseNormal;
    [SerializeField]
    private Sprite goalNormal;
    [SerializeField]
    private Sprite goalHard;
    [SerializeField]
    private Sprite titleHard;
    [SerializeField]
    private Sprite titleNormal;
    [SerializeField]
    private Sprite[] sprStar;

    /// <summary>
    /// Local positions for bubbleRecoment over boost slots 1, 2 and 3. OnSetPosHand picks one of
    /// them to match the boost it recommends.
    /// </summary>
    private Vector2 startPosHand1 = new Vector2(236f, 185f);
    private Vector2 startPosHand2 = new Vector2(415f, 185f);
    private Vector2 startPosHand3 = new Vector2(570f, 185f);

    /// <summary>
    /// Counts OnSetPosHand calls since the last OnEnable. From the third call on, OnSetPosHand
    /// returns at once, so one opening can start at most two recommendation coroutines.
    /// </summary>
    private int totalCall;

    private DG.Tweening.Tweener tweenHand;

    /// <summary>
    /// X values for the anchored position of imgBubble when describing the X2, PAN and TIME boosts.
    /// The bubble's y position is kept as it is.
    /// </summary>
    private float xPosition1 = -170f;
    private float xPosition2 = 6f;
    private float xPosition3 = 175f;

    /// <summary>
    /// Written by SetGoalData before its switch reads it, to choose between boost slots 2 and 3 on
    /// rush-hour goals.
    /// </summary>
    private GameSupport.LEVEL_TYPE levelType;

    public GameObject groupRecoment;
    public GameObject charRecoment;
    public GameObject bubbleRecoment;
    [SerializeField]
    private Text txtRecomentBoost;
    [SerializeField]
    private GameObject recomentDecorate;

    [SerializeField]
    private Text txtBoostInfo;
    [SerializeField]
    private Image imgBubble;

    /// <summary>
    /// The order below matters. ShowRecomentSodaMachine can set TutorialMap.isTutorialMap.
    /// OnCheckShowTutorial can start tutorial steps. Both run before SetGoalData, so OnSetPosHand,
    /// reached through SetGoalData, already sees the tutorial state and holds back boost
    /// suggestions during a tutorial.
    /// </summary>
    private void OnEnable()
    {
        instance = this;
        uiQuestWeekend.gameObject.SetActive(false);
        LoadData.instance.buleBg.SetActive(true);
        // Reset so the two-call limit in OnSetPosHand applies to each opening separately.
        totalCall = 0;
        MapController.isClickIconUpgrade = false;
        ShowRecomentSodaMachine();
        // Clears any suggestion left from the previous opening and sets _boost_recoment to NONE,
        // before SetGoalData may choose a new one.
        HideRecomentBoost();
        OnHideBoostDescription();
        blue.enabled = true;
        // Num_Class 1 to 3 selects sprStar[0] to sprStar[2]. Any other value leaves the previous
        // star sprite in place.
        if ((GameSetting.Num_Class >= 1) && (GameSetting.Num_Class <= 3)) imgStar.sprite = sprStar[GameSetting.Num_Class - 1];
        // The key is built from the level number, so level 12 reads "LevelUp12". A positive value
        // shows the gift without locks. Levels 15 and below without it show both locks. Levels
        // from 16 on always show the gift.
        int levepUp = PlayerPrefs.GetInt("LevelUp" + GameSetting.Num_Levels);
        if (levepUp > 0)
        {
            imgLock1.gameObject.SetActive(false);
            imgLock2.gameObject.SetActive(false);
            imgGift.gameObject.SetActive(true);
        }
        else if (GameSetting.Num_Levels <= 15)
        {
            imgLock1.gameObject.SetActive(true);
            imgLock2.gameObject.SetActive(true);
            imgGift.gameObject.SetActive(false);
        }
        else
        {
            imgLock1.gameObject.SetActive(false);
            imgLock2.gameObject.SetActive(false);
            imgGift.gameObject.SetActive(true);
        }
        // hardLevel equal to 1 swaps every skin sprite to its hard variant and uses the hard-level
        // title text. Any other value uses the normal set.
        if (GameSetting.hardLevel == 1)
        {
            imgGoal.sprite = goalHard;
            imgClose.sprite = sprCloseHard;
            panelObject.GetComponent<Image>().sprite = bgHard;
            imgTitle.sprite = titleHard;
            txtLevel.gameObject.SetActive(false);
            txtLevelHard.gameObject.SetActive(true);
        }
        else
        {
            imgGoal.sprite = goalNormal;
            imgClose.sprite = sprCloseNormal;
            panelObject.GetComponent<Image>().sprite = bgNormal;
            imgTitle.sprite = titleNormal;
            txtLevel.gameObject.SetActive(true);
            txtLevelHard.gameObject.SetActive(false);
        }
       // The upgrade button needs a saved "Levels" value of 5 or more. Its alert badge appears
       // only when the last game state is FAIL.
       if (PlayerPrefs.GetInt("Levels")>= 5)
        {
            btnUpgrade.SetActive(true);

            if (GameSupport.GameData.gameState == GameSupport.GameState.FAIL)
            {
                imgAlert.SetActive(true);
            }
            else
            {
                imgAlert.SetActive(false);
            }
        }
        else
        {
            btnUpgrade.SetActive(false);
        }
       
        // The decorate button needs a saved "Levels" value of 7 or more, two more than the upgrade
        // button.
        if(PlayerPrefs.GetInt("Levels") >= 7)
        {
            btnDecorate.SetActive(true);
        }
        else
        {
            btnDecorate.SetActive(false);
        }

        OnCheckShowTutorial();
        imgBlack.gameObject.SetActive(true);

        // The popup is recentred and the panel starts at zero scale. SetUpdate(true) lets the
        // DOTween pop-in run even when Time.timeScale is zero.
        transform.localPosition = Vector3.zero;
        panelObject.transform.localScale = Vector3.zero;
        panelObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            // Only after the panel finishes growing does the whole popup tween to realScale and
            // the blue background get hidden.
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            LoadData.instance.buleBg.SetActive(false);

            // The weekend quest panel appears only when both QuestWeekendManager checks pass. It
            // was hidden at the start of OnEnable, so it stays hidden otherwise.
            if(Singleton<QuestWeekendManager>.Instance.CanShowQuestWeekend())
            {
                if(Singleton<QuestWeekendManager>.Instance.OnCheckQuestWeekend())
                {
                    uiQuestWeekend.gameObject.SetActive(true);
                }
                else
                {
                    uiQuestWeekend.gameObject.SetActive(false);
                }
            }
        });
        SetGoalData();
        // Both level captions are filled even though only one is visible. For level 12 in class 2
        // they end in "12 - 2".
        txtLevel.text = LocalizationText.GetText("551") + " " + GameSetting.Num_Levels + " - " + GameSetting.Num_Class;
        txtLevelHard.text = LocalizationText.GetText("ui_64") + " " + GameSetting.Num_Levels + " - " + GameSetting.Num_Class;
        // A stored value of 1, or a missing key, which reads as the default 1, is written as 2
        // through DataSyncUtils. SetData then reads these keys for the burger and donut counts.
        if (PlayerPrefsX.GetInt("Pan1", 1) == 1) DataSyncUtils.SetInt("Pan1", 2);
        if (PlayerPrefsX.GetInt("Disk1", 1) == 1) DataSyncUtils.SetInt("Disk1", 2);
        if (PlayerPrefsX.GetInt("DonutDishDonut", 1) == 1) DataSyncUtils.SetInt("DonutDishDonut", 2);

        SetData();
        // Cleared here. UpgradeScene and LoadDecorateScene set it back to true when they leave the
        // map.
        LoadData.fromUgrade = false;
        recomentDecorate.SetActive(false);
        // The decorate hint is considered only once the open level is past 7, or exactly 7 with
        // "TutorialDecorate" stored. Both checks below can only switch it on, so either one is
        // enough to show it.
        if (GameConstan.GetLevelOpen() > 7 || (GameConstan.GetLevelOpen() == 7 && PlayerPrefs.HasKey("TutorialDecorate")))
        {
            if (RecomentDecorate.instance.CheckRecomentDecorate(GameSetting.Num_Levels))
            {
                recomentDecorate.SetActive(true);
            }

            ShowRecomentUnlockNewRestaurant();
        }

        MyFirebaseTracking.MapShowLevelTarget();
    }

    /// <summary>
    /// Uses the same level bands as SetData. The hint turns on when the band's "UnlockDecorate…"
    /// key is missing. For example, level 45 lies in 41–70 and shows the hint while
    /// "UnlockDecorateMexican" is absent. Levels below 16 never reach a branch, and nothing here
    /// hides the hint.
    /// </summary>
    private void ShowRecomentUnlockNewRestaurant()
    {
        if (GameSetting.Num_Levels >= 16)
        {
            if (GameSetting.Num_Levels < 41 && GameSetting.Num_Levels >= 16 && !PlayerPrefs.HasKey("UnlockDecorateCake"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 71 && GameSetting.Num_Levels >= 41 && !PlayerPrefs.HasKey("UnlockDecorateMexican"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 101 && GameSetting.Num_Levels >= 71 && !PlayerPrefs.HasKey("UnlockDecorateDonut"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 131 && GameSetting.Num_Levels >= 101 && !PlayerPrefs.HasKey("UnlockDecorateSubway"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 161 && GameSetting.Num_Levels >= 131 && !PlayerPrefs.HasKey("UnlockDecorateSushi"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 191 && GameSetting.Num_Levels >= 161 && !PlayerPrefs.HasKey("UnlockDecoratePizza"))
            {
                recomentDecorate.SetActive(true);
            }
            else if (GameSetting.Num_Levels < 221 && GameSetting.Num_Levels >= 191 && !PlayerPrefs.HasKey("UnlockDecorateSeafood"))
            {
                recomentDecorate.SetActive(true);
            }else if(GameSetting.Num_Levels >= 221 && !PlayerPrefs.HasKey("UnlockDecorateCream"))
            {
                recomentDecorate.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only the first matching branch runs. Each branch waits on a key that marks its tutorial as
    /// done, so the step is requested on every opening of that level until the key exists. Most
    /// keys are written outside this class, and "TutorialLevel7Time" is written here.
    /// </summary>
    private void OnCheckShowTutorial()
    {
        if (!PlayerPrefs.HasKey("TutorialUpgrade") && GameSetting.Num_Levels == 5)
        {
            // Setting TutorialUpgrade.isTutorial makes Play return before loading a scene while
            // the level 5 upgrade tutorial is active.
            TutorialUpgrade.isTutorial = true;
            TutorialMap.instance.SetStep(2);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel3") && GameSetting.Num_Levels == 3)
        {
            TutorialMap.instance.SetStep(10);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel4") && GameSetting.Num_Levels == 4)
        {
            TutorialMap.instance.SetStep(11);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel6") && GameSetting.Num_Levels == 6)
        {
            TutorialMap.instance.SetStep(12);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel7") && GameSetting.Num_Levels == 7)
        {
            // "Dem1car1" holds a saved date string. It is parsed, cut down to whole seconds, and
            // compared with the current time.
            if (PlayerPrefs.HasKey("Dem1car1"))
            {
                DateTime x1 = DateTime.Parse(PlayerPrefs.GetString("Dem1car1"));
                DateTime x2 = new DateTime(x1.Year, x1.Month, x1.Day, x1.Hour, x1.Minute, x1.Second);
                // x is the stored time minus now. A stored time 30 seconds ahead gives Seconds =
                // 30 and shows step 14. A time 10 seconds past gives Seconds = -10 and takes the
                // next branch.
                TimeSpan x = x2 - DateTime.Now;
                if(x.Hours ==0 && x.Minutes == 0 && x.Seconds ==0)
                {
                    // When the stored moment has been reached, the level 7 tutorial and the
                    // decorate tutorial are marked done. The timer key is removed and
                    // "DecorateBurgerUsecar" is set.
                    DataSyncUtils.SetInt("TutorialDecorate", 1);
                    DataSyncUtils.SetInt("TutorialLevel7", 1);
                    DataSyncUtils.DeleteKey("Dem1car1");
                    DataSyncUtils.SetInt("DecorateBurgerUsecar", 1);
                }else if(x.Hours < 0 || x.Minutes <0 || x.Seconds < 0)
                {
                    DataSyncUtils.SetInt("TutorialDecorate", 1);
                    DataSyncUtils.SetInt("TutorialLevel7", 1);
                    DataSyncUtils.DeleteKey("Dem1car1");
                    DataSyncUtils.SetInt("DecorateBurgerUsecar", 1);
                }
                else
                {
                    TutorialMap.instance.SetStep(14);
                }
            }
            else
            {
                TutorialMap.instance.SetStep(14);
            }         
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel7Time") && GameSetting.Num_Levels == 7)
        {
            TutorialMap.instance.SetStep(38);
            DataSyncUtils.SetInt("TutorialLevel7Time", 1);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel12") && GameSetting.Num_Levels == 12)
        {
            TutorialMap.instance.SetStep(15);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel14") && GameSetting.Num_Levels == 14)
        {
            TutorialMap.instance.SetStep(17);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel15") && GameSetting.Num_Levels == 15)
        {
            TutorialMap.instance.SetStep(24);
        }
        else if (!PlayerPrefs.HasKey("TutorialLevel19") && GameSetting.Num_Levels == 19)
        {
            TutorialMap.instance.SetStep(18);
        }
        else if (TutorialMap.isTutorialMap)
        {
            if (TutorialMap.currentStep == 21)
            {
                TutorialMap.instance.Tutorial[21].transform.Find("hand").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Static, so it can be called without an open popup. The bands are: below 16 burger, 16–40
    /// cake, 41–70 Mexican, 71–100 donut, 101–130 deli, 131–160 sushi, 161–190 pizza, 191–220
    /// seafood, 221 and up ice cream. For example, level 100 uses SetDataDonut and level 101 uses
    /// SetDataDeli.
    /// </summary>
    public static void SetData()
    {
        if (GameSetting.Num_Levels < 16)
            SetDataBurger();
        else if (GameSetting.Num_Levels < 41)
            SetDataCakeShop();
        else if (GameSetting.Num_Levels < 71)
            SetDataMexican();
        else if (GameSetting.Num_Levels < 101)
            SetDataDonut();
        else if (GameSetting.Num_Levels < 131)
            SetDataDeli();
        else if (GameSetting.Num_Levels < 161)
            SetDataSushi();
        else if (GameSetting.Num_Levels < 191)
            SetDataPizza();
        else if (GameSetting.Num_Levels < 221)
            SetDataSeafood();
        else
            SetDataIcecream();
    }

    /// <summary>
    /// Round pans and burger dishes come from prefs, with a default of 2. The square pan and hotdog
    /// dish counts are zeroed, so this restaurant uses only the first pair.
    /// </summary>
    public static void SetDataBurger()
    {
        GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("Pan1", 2);
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("Disk1", 2);
        GameSetting.Square_Pan_Num = 0;
        GameSetting.Dish_Hotdog_Num = 0;
        GameSetting.MeatUp = PlayerPrefsX.GetInt("MeatUp", 1);
        GameSetting.BaconUp = PlayerPrefsX.GetInt("BaconUp", 1);
        GameSetting.BurgerUp = PlayerPrefsX.GetInt("BurgerUp", 1);
        GameSetting.TomatoUp = PlayerPrefsX.GetInt("TomatoUp", 1);
        GameSetting.CokeUp = PlayerPrefsX.GetInt("CokeUp", 1);
        GameSetting.LettuceUp = PlayerPrefsX.GetInt("LettuceUp", 1);
        GameSetting.CheeseUp = PlayerPrefsX.GetInt("CheeseUp", 1);
        GameSetting.SodaUp = PlayerPrefsX.GetInt("SodaUp", 1);
        Debug.LogError("set infor burger");
        // In endless mode every SetData… method overwrites Num_Levels with a fixed level inside
        // its own band: 14, 40, 70, 100, 130, 160, 190, 220 or 250. Later band checks in Play and
        // UpgradeScene therefore land on the same restaurant.
        if(GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 14;
        }
    }

    /// <summary>
    /// The square pan count is fixed at 1. The other three counts come from CakeShopData.
    /// </summary>
    public static void SetDataCakeShop()
    {
        GameSetting.Round_Pan_Num = CakeShopData.GetValues("PanVanillaUp");
        GameSetting.Square_Pan_Num = 1;
        GameSetting.Dish_Bugger_Num = CakeShopData.GetValues("DishCakeUp");
        GameSetting.Dish_Hotdog_Num = CakeShopData.GetValues("DishCanolliUp");
        CakeShopData.VanillaUp = CakeShopData.GetValues("VanillaUp");
        CakeShopData.StrawBerryUp = CakeShopData.GetValues("StrawBerryUp");
        CakeShopData.BlueBurryUp = CakeShopData.GetValues("BlueBurryUp");
        CakeShopData.ChocolateFlakeUp = CakeShopData.GetValues("ChocolateFlakeUp");
        CakeShopData.ChocolateIcingUp = CakeShopData.GetValues("ChocolateIcingUp");
        CakeShopData.PinkUp = CakeShopData.GetValues("PinkUp");
        CakeShopData.WhiteUp = CakeShopData.GetValues("WhiteUp");
        CakeShopData.CreamUp = CakeShopData.GetValues("CreamUp");
        CakeShopData.CanolliUp = CakeShopData.GetValues("CanolliUp");
        CakeShopData.CreamMachineUp = CakeShopData.GetValues("CreamMachineUp");
        Debug.LogError("set data cake");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 40;
        }
    }

    public static void SetDataMexican()
    {
        GameSetting.Round_Pan_Num = MexicanData.GetValues("PanBurrito");
        GameSetting.Dish_Bugger_Num = MexicanData.GetValues("DishBurrito");
        GameSetting.Square_Pan_Num = MexicanData.GetValues("PanTaco");
        GameSetting.Dish_Hotdog_Num = MexicanData.GetValues("DishTaco");
        MexicanData.BurritoUp = MexicanData.GetValues("BurritoUp");
        MexicanData.TacoUp = MexicanData.GetValues("TacoUp");
        MexicanData.MeatBurritoUp = MexicanData.GetValues("MeatBurritoUp");
        MexicanData.MeatTacoUp = MexicanData.GetValues("MeatTacoUp");
        MexicanData.SaladUp = MexicanData.GetValues("SaladUp");
        MexicanData.CheeseUp = MexicanData.GetValues("CheeseUp");
        MexicanData.SodaUp = MexicanData.GetValues("SodaUp");
        MexicanData.RiceUp = MexicanData.GetValues("RiceUp");
        MexicanData.TomatoUp = MexicanData.GetValues("TomatoUp");
        MexicanData.GuacamolUp = MexicanData.GetValues("GuacamolUp");
        MexicanData.SodaMachineUp = MexicanData.GetValues("SodaMachineUp");
        MexicanData.GuacamolMachineUp = MexicanData.GetValues("GuacamolMachineUp");
        Debug.LogError("set data mexican");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 70;
        }
    }

    /// <summary>
    /// A PanDonut value of 1 gives one pan of each kind. Any other value, including 0, gives two of
    /// each. The dish count reads "DonutDishDonut", with a default of 2.
    /// </summary>
    public static void SetDataDonut()
    {
        if (DonutData.GetValues("PanDonut") == 1)
        {
            GameSetting.Round_Pan_Num = 1;
            GameSetting.Square_Pan_Num = 1;
        }
        else
        {
            GameSetting.Round_Pan_Num = 2;
            GameSetting.Square_Pan_Num = 2;
        }
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("DonutDishDonut", 2);
        GameSetting.Dish_Hotdog_Num = 0;
        DonutData.VanillaUp = DonutData.GetValues("VanillaUp");
        DonutData.ChocolateUp = DonutData.GetValues("ChocolateUp");
        DonutData.ChocolateIcingUp = DonutData.GetValues("ChocolateIcingUp");
        DonutData.SugarUp = DonutData.GetValues("SugarUp");
        DonutData.JellyUp = DonutData.GetValues("JellyUp");
        DonutData.SwirlUp = DonutData.GetValues("SwirlUp");
        DonutData.HoleUp = DonutData.GetValues("HoleUp");
        DonutData.HoleMachineUp = DonutData.GetValues("HoleMachineUp");
        DonutData.CoffeUp = DonutData.GetValues("CoffeUp");
        DonutData.CoffeMachineUp = DonutData.GetValues("CoffeMachineUp");
        Debug.LogError("set data donut");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 100;
        }
    }

    /// <summary>
    /// The square pan and hotdog dish counts read the "DonutPan7" and "DishDonut7" keys. The round
    /// pan and burger dish counts read the subway keys. Every key defaults to 1.
    /// </summary>
    public static void SetDataDeli()
    {
        GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("DonutPan7", 1);
        GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("DishDonut7", 1);
        GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("SubwayPan", 1);
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("SubwayDish", 1);
        GameSetting.Bun7Up = PlayerPrefsX.GetInt("Bun7Up", 1);
        GameSetting.Donut7Up = PlayerPrefsX.GetInt("Donut7Up", 1);
        GameSetting.Salad7Up = PlayerPrefsX.GetInt("Salad7Up", 1);
        GameSetting.Meat7Up = PlayerPrefsX.GetInt("Meat7Up", 1);
        GameSetting.Soda7Up = PlayerPrefsX.GetInt("Soda7Up", 1);
        GameSetting.MachineSoda7Up = PlayerPrefsX.GetInt("MachineSoda7Up", 1);
        GameSetting.Cheese7Up = PlayerPrefsX.GetInt("Cheese7Up", 1);
        GameSetting.Tomato7Up = PlayerPrefsX.GetInt("Tomato7Up", 1);
        GameSetting.MachineSoup7Up = PlayerPrefsX.GetInt("MachineSoup7Up", 1);
        GameSetting.Soup7Up = PlayerPrefsX.GetInt("Soup7Up", 1);
        Debug.LogError("set data deli");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 130;
        }
    }

    /// <summary>
    /// One fixed round pan, with a dish count from prefs. The second pair of counts is zeroed.
    /// </summary>
    public static void SetDataSushi()
    {
        GameSetting.Round_Pan_Num = 1;
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("DishSushiUp", 1);
        GameSetting.Square_Pan_Num = 0;
        GameSetting.Dish_Hotdog_Num = 0;
        GameSetting.PanSushiUp = PlayerPrefsX.GetInt("PanSushiUp", 1);
        GameSetting.PanSoupUp = PlayerPrefsX.GetInt("PanSoupUp", 1);
        GameSetting.SoupUp = PlayerPrefsX.GetInt("SoupUp", 1);
        GameSetting.RiceUp = PlayerPrefsX.GetInt("RiceUp", 1);
        GameSetting.SeaweedUp = PlayerPrefsX.GetInt("SeaweedUp", 1);
        GameSetting.TunaUp = PlayerPrefsX.GetInt("TunaUp", 1);
        GameSetting.SalmonUp = PlayerPrefsX.GetInt("SalmonUp", 1);
        GameSetting.AvocadoUp = PlayerPrefsX.GetInt("AvocadoUp", 1);
        GameSetting.WasabiUp = PlayerPrefsX.GetInt("WasabiUp", 1);
        GameSetting.GingerUp = PlayerPrefsX.GetInt("GingerUp", 1);
        GameSetting.OnionUp = PlayerPrefsX.GetInt("OnionUp", 1);
        GameSetting.TeaUp = PlayerPrefsX.GetInt("TeaUp", 1);
        GameSetting.TeaMachineUp = PlayerPrefsX.GetInt("TeaMachineUp", 1);
        Debug.LogError("set data sushi");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 160;
        }
    }

    /// <summary>
    /// No round pans and one fixed burger dish. Oven and pizza dish counts go into the square pan
    /// and hotdog dish fields. All five topping flags are cleared on each call.
    /// </summary>
    public static void SetDataPizza()
    {
        GameSetting.Round_Pan_Num = 0;
        GameSetting.Dish_Bugger_Num = 1;
        GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("OvenPizza", 1);
        GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("DishPizza", 1);
        GameSetting.ActiveMorazella = false;
        GameSetting.ActiveMushrooms = false;
        GameSetting.ActivePeppers = false;
        GameSetting.ActiveSauce = false;
        GameSetting.ActivePepperoni = false;
        GameSetting.SauceUp = PlayerPrefsX.GetInt("SauceUp", 1);
        GameSetting.MozarellaUp = PlayerPrefsX.GetInt("MozarellaUp", 1);
        GameSetting.PeppersUp = PlayerPrefsX.GetInt("PeppersUp", 1);
        GameSetting.MushroomsUp = PlayerPrefsX.GetInt("MushroomsUp", 1);
        GameSetting.PepperoniUp = PlayerPrefsX.GetInt("PepperoniUp", 1);
        GameSetting.BunPizzaUp = PlayerPrefsX.GetInt("BunPizzaUp", 1);
        GameSetting.ChickenUp = PlayerPrefsX.GetInt("ChickenUp", 1);
        GameSetting.ChickenMachineUp = PlayerPrefsX.GetInt("ChickenMachineUp", 1);
        GameSetting.SodaPizzaUp = PlayerPrefsX.GetInt("SodaPizzaUp", 1);
        GameSetting.MSodaPizzaUp = PlayerPrefsX.GetInt("MSodaPizzaUp", 1);
        Debug.LogError("set data pizza");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 190;
        }
    }

    public static void SetDataSeafood()
    {
        GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("FishPan", 1);
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("FishPlate", 1);
        GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("ShrimpPan", 1);
        GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("ShrimpPlate", 1);
        GameSetting.FishUp = PlayerPrefsX.GetInt("FishUp", 1);
        GameSetting.ShrimpUp = PlayerPrefsX.GetInt("ShrimpUp", 1);
        GameSetting.MazineUp = PlayerPrefsX.GetInt("MazineUp", 1);
        GameSetting.LemondUp = PlayerPrefsX.GetInt("LemondUp", 1);
        GameSetting.Lettuce2Up = PlayerPrefsX.GetInt("Lettuce2Up", 1);
        GameSetting.SaladsUp = PlayerPrefsX.GetInt("SaladsUp", 1);
        GameSetting.SoupUp2 = PlayerPrefsX.GetInt("SoupUp2", 1);
        GameSetting.Soda3Up = PlayerPrefsX.GetInt("Soda3Up", 1);
        GameSetting.CokeMachineUp = PlayerPrefsX.GetInt("CokeMachineUp", 1);
        GameSetting.SoupMachineUp = PlayerPrefsX.GetInt("SoupMachineUp", 1);
        Debug.LogError("set data seafood ");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 220;
        }
    }

    /// <summary>
    /// All four counts come from CreamData.
    /// </summary>
    public static void SetDataIcecream()
    {
        GameSetting.Round_Pan_Num = CreamData.GetValues("PanWaffle");
        GameSetting.Square_Pan_Num = CreamData.GetValues("PanCookie");
        GameSetting.Dish_Bugger_Num = CreamData.GetValues("DishWaffle");
        GameSetting.Dish_Hotdog_Num = CreamData.GetValues("DishCookie");
        CreamData.WaffleUp = CreamData.GetValues("WaffleUp");
        CreamData.CreamWaffleUp = CreamData.GetValues("CreamWaffleUp");
        CreamData.CookieUp = CreamData.GetValues("CookieUp");
        CreamData.SauceUp = CreamData.GetValues("SauceUp");
        CreamData.CherryUp = CreamData.GetValues("CherryUp");
        CreamData.BeerUp = CreamData.GetValues("BeerUp");
        CreamData.CreamCookieUp = CreamData.GetValues("CreamCookieUp");
        CreamData.ChocolateUp = CreamData.GetValues("ChocolateUp");
        CreamData.SprinkesUp = CreamData.GetValues("SprinkesUp");
        CreamData.BeerMachineUp = CreamData.GetValues("BeerMachineUp");
        Debug.LogError("set data cream");
        if (GameSetting.isEndlessLv)
        {
            GameSetting.Num_Levels = 250;
        }
    }

    /// <summary>
    /// Ignored while the map tutorial runs, so a tutorial cannot be skipped by closing. The panel
    /// shrinks over 0.3 s using LeanTween's estimated time, which keeps running at zero timeScale,
    /// and the popup is deactivated only after the shrink. The black overlay hides immediately.
    /// </summary>
    public void Closed()
    {
        if (TutorialMap.isTutorialMap) return;
        blue.enabled = false;

        LeanTween.scale(panelObject, Vector3.zero, 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(delegate
        {
            gameObject.SetActive(false);
        });
        imgBlack.gameObject.SetActive(false);
        SoundManager.instance.SoundButtonClosed();
        // Guarded because MapController.instance can be null. If it exists, the map's timer and
        // hand animation state are restored.
        if (MapController.instance)
        {
            MapController.instance.isCountTime = true;
            MapController.instance.isShowingHandAnimation = false;
        }
        MyFirebaseTracking.Level_NotStart();
    }

    public void LoginFBFunctions()
    {
        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// Loads scene index 2 synchronously through SceneManager, without the loading overlay.
    /// </summary>
    public void afterLoading()
    {
        SceneManager.LoadScene(2);
        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// Parents a "Prefab/loading" instance under the object named "Canvas". It waits time seconds
    /// in scaled time, then starts the async load and hands the operation to LoadingAnimation so it
    /// can show progress. The loop yields once per frame until the load completes.
    /// </summary>
    private IEnumerator LoadNewScene(int time, int idScene)
    {
        GameObject loading = Instantiate(Resources.Load("Prefab/loading")) as GameObject;
        loading.transform.parent = GameObject.Find("Canvas").transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(time);
        var async = SceneManager.LoadSceneAsync(idScene);
        loading.GetComponentInChildren<LoadingAnimation>().async = async;
        while (!async.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Only nextScene is passed on to OnLoadNextScene. The transform and timeAnimation arguments
    /// are not read.
    /// </summary>
    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        GameSupport.GameSupportUI.OnLoadNextScene(nextScene);
    }

    /// <summary>
    /// The popup is hidden by scaling to zero before the tutorial check. During the level 5 upgrade
    /// tutorial it stays hidden, no scene loads and no click is tracked. Play scenes use the odd
    /// indices 3 to 19, one per SetData band.
    /// </summary>
    public void Play()
    {
        gameObject.transform.localScale = Vector3.zero;
        GameSetting.endScaleGift = true;
        SoundManager.instance.Sound_ButtonPlay();
        if (TutorialUpgrade.isTutorial) return;
        if (GameSetting.Num_Levels < 16)
        {
            loadingDay(transform.root, 0, 3);
            UnityAnalyticsManager.Burger_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 41)
        {
            loadingDay(transform.root, 0, 5);
            UnityAnalyticsManager.Cake_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 71)
        {
            loadingDay(transform.root, 0, 7);
            UnityAnalyticsManager.Sushi_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 101)
        {
            loadingDay(transform.root, 0, 9);
            UnityAnalyticsManager.Mexican_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 131)
        {
            loadingDay(transform.root, 0, 11);
            UnityAnalyticsManager.Donut_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 161)
        {
            loadingDay(transform.root, 0, 13);
            UnityAnalyticsManager.Deli_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 191)
        {
            loadingDay(transform.root, 0, 15);
            UnityAnalyticsManager.Pizza_restaurant_played();
        }
        else if (GameSetting.Num_Levels < 221)
        {
            loadingDay(transform.root, 0, 17);
            UnityAnalyticsManager.Seafood_restaurant_played();
        }
        else
        {
            loadingDay(transform.root, 0, 19);
            UnityAnalyticsManager.Seafood_restaurant_played();
        }

        MyFirebaseTracking.MapClickPlayLevel();
    }

    /// <summary>
    /// Upgrade scenes use the even indices 4 to 20, one above each band's play scene. For example,
    /// level 50 opens scene 8 here and scene 7 from Play.
    /// </summary>
    public void UpgradeScene()
    {
        gameObject.transform.localScale = Vector3.zero;
        GameSetting.endScaleGift = true;
        if (GameSetting.Num_Levels < 16)
        {
            loadingDay(transform.root, 0, 4);
        }
        else if (GameSetting.Num_Levels < 41)
        {
            loadingDay(transform.root, 0, 6);
        }
        else if (GameSetting.Num_Levels < 71)
        {
            loadingDay(transform.root, 0, 8);
        }
        else if (GameSetting.Num_Levels < 101)
        {
            loadingDay(transform.root, 0, 10);
        }
        else if (GameSetting.Num_Levels < 131)
        {
            loadingDay(transform.root, 0, 12);
        }
        else if (GameSetting.Num_Levels < 161)
        {
            loadingDay(transform.root, 0, 14);
        }
        else if (GameSetting.Num_Levels < 191)
        {
            loadingDay(transform.root, 0, 16);
        }
        else if (GameSetting.Num_Levels < 221)
        {
            loadingDay(transform.root, 0, 18);
        }
        else
        {
            loadingDay(transform.root, 0, 20);
        }
        SoundManager.instance.SoundButtonClick();
        // These flags are set after loadingDay has been called, so the scene-loading code reads
        // them only if the load finishes later in the frame or after.
        LoadData.fromUgrade = true;
        LoadData.levelScroll = GameSetting.Num_Levels;
    }

    /// <summary>
    /// Opens the same scene index as Play for the band. isDecorate is set to true first, and that
    /// flag is what differs from a normal play load. Unlike Play, the popup is not scaled to zero
    /// here.
    /// </summary>
    public void LoadDecorateScene()
    {
        GameSetting.endScaleGift = true;
        GameSetting.isDecorate = true;
        if(GameSetting.Num_Levels < 16)
        {
            loadingDay(transform.root, 0, 3);
        }
        else if (GameSetting.Num_Levels < 41)
        {
            loadingDay(transform.root, 0, 5);
        }
        else if (GameSetting.Num_Levels < 71)
        {
            loadingDay(transform.root, 0, 7);
        }
        else if (GameSetting.Num_Levels < 101)
        {
            loadingDay(transform.root, 0, 9);
        }
        else if (GameSetting.Num_Levels < 131)
        {
            loadingDay(transform.root, 0, 11);
        }
        else if (GameSetting.Num_Levels < 161)
        {
            loadingDay(transform.root, 0, 13);
        }
        else if (GameSetting.Num_Levels < 191)
        {
            loadingDay(transform.root, 0, 15);
        }
        else if (GameSetting.Num_Levels < 221)
        {
            loadingDay(transform.root, 0, 17);
        }
        else
        {
            loadingDay(transform.root, 0, 19);
        }
        SoundManager.instance.SoundButtonClick();
        LoadData.fromUgrade = true;
        LoadData.levelScroll = GameSetting.Num_Levels;
    }

    private void updateGraphicsButtonFacebook()
    {
    }

    /// <summary>
    /// Fills the goal area. missonText shows the STAR1 target as "x" plus the value. A timer level
    /// shows its time, for example "90s" when TIME_LEVEL is 90, and any other level shows the
    /// customer count. levelType is stored here before the switch needs it.
    /// </summary>
    private void SetGoalData()
    {
        missonText.text = "x" + GameSetting.STAR1;
        if (GameSetting.LevelTimer())
        {
            txtTarget.text = GameSetting.TIME_LEVEL + "s";
            imgLevelType.sprite = spriteClock;
            levelType = GameSupport.LEVEL_TYPE.TIME_LIMIT;
        }
        else
        {
            txtTarget.text = GameSetting.CUS_NUM.ToString();
            imgLevelType.sprite = spriteCustomer;
            levelType = GameSupport.LEVEL_TYPE.CUSTOMER_LIMIT;
        }

        // isFinish values 1 to 20 choose the main icon, coin or rush hour, up to two extra
        // condition icons with text, and the boost slot for OnSetPosHand. Coin goals use slot 1.
        // Rush hour alone uses slot 3. Rush hour with extras uses slot 3 on time-limited levels
        // and slot 2 otherwise. Any other value leaves the icons as they were and suggests no
        // boost.
        switch (GameSetting.isFinish)
        {
            case 1:
                //coins
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(false);
                iconType2.gameObject.SetActive(false);
                OnSetPosHand(1);
               
                break;
            case 2:
                //coins
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(false);
                iconType2.gameObject.SetActive(false);
                OnSetPosHand(1);
           
                break;
            case 3:
                //coins + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
                
                break;
            case 4:
                //coins + hot
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_70");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                OnSetPosHand(1);
                
                break;
            case 5:
                //coins + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                infoLvText1.text = LocalizationText.GetText("ui_68");
                SetTextInforGoal(infoLvText1, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                OnSetPosHand(1);
              
                break;
            case 6:
                //coins + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
               
                break;
            case 7:
                //coins + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                OnSetPosHand(1);
             
                break;
            case 8:
                //coins + hot
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_70");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                OnSetPosHand(1);
                
                break;
            case 9:
                //rushhour
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(false);
                iconType2.gameObject.SetActive(false);
                OnSetPosHand(3);
                break;
            case 10:
                //rushhour
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(false);
                iconType2.gameObject.SetActive(false);
                OnSetPosHand(3);
                break;
            case 11:
                //RushHour + hot
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_70");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                // A rush-hour goal with an extra condition: with a TIME_LIMIT goal the suggestion
                // is slot 3, and with a customer-count goal it is slot 2.
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
            case 12:
                //RushHour + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
            case 13:
                //RushHour + hot
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_70");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
            case 14:
                //RushHour + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(false);
                SetTextInforGoal(infoLvText1, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
            case 15:
                //coins + hot + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_70");
                SetTextInforGoal(infoLvText2, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                iconType2.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
               
                break;
            case 16:
                //coins + trash + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_68");
                SetTextInforGoal(infoLvText2, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                iconType2.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
             
                break;
            case 17:
                //coins + trash + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_68");
                SetTextInforGoal(infoLvText2, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteTrash;
                iconType2.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
            
                break;
            case 18:
                //coins + hot + angry
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteCoin;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_70");
                SetTextInforGoal(infoLvText2, "ui_69");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                iconType2.sprite = ResourceMapHandle.Instance.spriteAngry;
                OnSetPosHand(1);
              
                break;
            case 19:
                //rushhour + hot + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_70");
                SetTextInforGoal(infoLvText2, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                iconType2.sprite = ResourceMapHandle.Instance.spriteTrash;
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
            case 20:
                //rushhour + hot + trash
                iconIsFinish.sprite = ResourceMapHandle.Instance.spriteRushHour;
                iconType.gameObject.SetActive(true);
                iconType2.gameObject.SetActive(true);
                SetTextInforGoal(infoLvText1, "ui_70");
                SetTextInforGoal(infoLvText2, "ui_68");
                iconType.sprite = ResourceMapHandle.Instance.spriteFire;
                iconType2.sprite = ResourceMapHandle.Instance.spriteTrash;
                if (levelType == GameSupport.LEVEL_TYPE.TIME_LIMIT)
                {
                    OnSetPosHand(3);
                }
                else
                {
                    OnSetPosHand(2);
                }
                break;
        }
        // Runs after the switch for every isFinish value, including unknown ones.
        setTextPassLevel();
    }

    /// <summary>
    /// Sets the localized text and adjusts its layout. For "JA" or "CN", best fit is turned off and
    /// the size is fixed at 20. For every other language, best fit is turned on and fontSize is set
    /// to 26.
    /// </summary>
    private void SetTextInforGoal(Text txtSet, string keyTranslate)
    {
        txtSet.text = LocalizationText.GetText(keyTranslate);
        if (LocalizationText.GetLanguage() == "JA" || LocalizationText.GetLanguage() == "CN")
        {
            txtSet.resizeTextForBestFit = false;
            txtSet.fontSize = 20;
        }
        else
        {
            txtSet.resizeTextForBestFit = true;
            txtSet.fontSize = 26;
        }
    }

    /// <summary>
    /// True on levels 6, 12 and 19 while their tutorial key is missing. These are the levels where
    /// OnCheckShowTutorial starts steps 12, 15 and 18, so a suggestion here would overlap a boost
    /// tutorial.
    /// </summary>
    private bool HasTutorialBoost()
    {
        if (!PlayerPrefs.HasKey("TutorialLevel6") && GameSetting.Num_Levels == 6) return true;
        if (!PlayerPrefs.HasKey("TutorialLevel12") && GameSetting.Num_Levels == 12) return true;
        if (!PlayerPrefs.HasKey("TutorialLevel19") && GameSetting.Num_Levels == 19) return true;
        return false;
    }

    /// <summary>
    /// totalCall is incremented before the tutorial check, so a call blocked by the tutorial still
    /// counts toward the limit of two. Each slot has a prerequisite: slot 1 needs "TutorialLevel6",
    /// slot 2 needs "TutorialLevel12" and slot 3 needs "TutorialLevel19". When a slot is not
    /// eligible, the recommendation group is hidden.
    /// </summary>
    private void OnSetPosHand(int boost, int boost2 = 0)
    {
        if (totalCall >= 2) return;
        totalCall++;
        if (TutorialMap.isTutorialMap) return;
        if (boost == 1)
        {
            if (PlayerPrefs.HasKey("TutorialLevel6") && !TutorialMap.isTutorialMap && !HasTutorialBoost())
            {
                GameSetting._boost_recoment = GameSupport.BOOST_RECOMENT.X2;
                // The coroutine waits 0.3 s before showing anything. The bubble position and
                // _boost_recoment are therefore already set when it becomes visible, whichever
                // order these lines run in.
                StartCoroutine(ShowRecomentBoost(1));
                bubbleRecoment.transform.localPosition = startPosHand1;
            }else
            {
                groupRecoment.SetActive(false);
            }
        }
        else if (boost == 2 && !TutorialMap.isTutorialMap && !HasTutorialBoost())
        {
            if (PlayerPrefs.HasKey("TutorialLevel12"))
            {
                StartCoroutine(ShowRecomentBoost(2));
                GameSetting._boost_recoment = GameSupport.BOOST_RECOMENT.PAN;
                bubbleRecoment.transform.localPosition = startPosHand2;
            }
            else
            {
                groupRecoment.SetActive(false);
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("TutorialLevel19") && !TutorialMap.isTutorialMap && !HasTutorialBoost())
            {
                GameSetting._boost_recoment = GameSupport.BOOST_RECOMENT.TIME;
                StartCoroutine(ShowRecomentBoost(3));
                bubbleRecoment.transform.localPosition = startPosHand3;
            }else
            {
                groupRecoment.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Public so that other code can cancel a suggestion. It also runs in OnEnable and at the start
    /// of OnShowBoostDescription.
    /// </summary>
    public void HideRecomentBoost()
    {
        GameSetting._boost_recoment = GameSupport.BOOST_RECOMENT.NONE;
        bubbleRecoment.SetActive(false);
        charRecoment.SetActive(false);
        groupRecoment.SetActive(false);
    }

    /// <summary>
    /// After a 0.3 s scaled-time wait, the text is set and the character slides from x -380 to x 40
    /// at y -175 over 1.1 s. The speech bubble is enabled only when the slide completes.
    /// </summary>
    private IEnumerator ShowRecomentBoost(int idBoost)
    {
        yield return new WaitForSeconds(0.3f);
        txtRecomentBoost.text = SetTextRecoment(idBoost);

        groupRecoment.SetActive(true);
        charRecoment.SetActive(true);

        charRecoment.transform.localPosition = new Vector3(-380, -175, 1f);
        LeanTween.moveLocal(charRecoment, new Vector2(40, -175), 1.1f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(delegate
        {
            bubbleRecoment.SetActive(true);
        });
    }

    /// <summary>
    /// Replaces any running suggestion with a description bubble for the chosen boost. Switching
    /// imgBubble off and on again makes Unity re-run disable and enable on it each time. X2, PAN
    /// and TIME use keys "ui_30", "ui_32" and "ui_36" at xPosition1, xPosition2 and xPosition3. Any
    /// other value leaves the bubble visible with its previous text and position.
    /// </summary>
    public void OnShowBoostDescription(GameSupport.BOOST_RECOMENT boostType)
    {
        HideRecomentBoost();
        imgBubble.gameObject.SetActive(false);
        imgBubble.gameObject.SetActive(true);
        if (boostType == GameSupport.BOOST_RECOMENT.X2)
        {
            txtBoostInfo.text = LocalizationText.GetText("ui_30");
            imgBubble.rectTransform.anchoredPosition = new Vector2(xPosition1, imgBubble.rectTransform.anchoredPosition.y);
        }
        else if (boostType == GameSupport.BOOST_RECOMENT.PAN)
        {
            txtBoostInfo.text = LocalizationText.GetText("ui_32");
            imgBubble.rectTransform.anchoredPosition = new Vector2(xPosition2, imgBubble.rectTransform.anchoredPosition.y);
        }
        else if (boostType == GameSupport.BOOST_RECOMENT.TIME)
        {
            txtBoostInfo.text = LocalizationText.GetText("ui_36");
            imgBubble.rectTransform.anchoredPosition = new Vector2(xPosition3, imgBubble.rectTransform.anchoredPosition.y);
        }
    }

    public void OnHideBoostDescription()
    {
        imgBubble.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets best fit on txtRecomentBoost as a side effect, off for "JA" and "CN" and on otherwise.
    /// It returns the text for ids 1, 2 and 3 from "Tutorial84", "Tutorial86" and "Tutorial85". Any
    /// other id returns an empty string.
    /// </summary>
    private string SetTextRecoment(int idBoost)
    {
        if(LocalizationText.GetLanguage() == "JA" || LocalizationText.GetLanguage() == "CN")
        {
            txtRecomentBoost.resizeTextForBestFit = false;
        }else
        {
            txtRecomentBoost.resizeTextForBestFit = true;
        }

        string txtSet = string.Empty;
        switch (idBoost)
        {
            case 1:
                txtSet = LocalizationText.GetText("Tutorial84");
                break;
            case 2:
                txtSet = LocalizationText.GetText("Tutorial86");
                break;
            case 3:
                txtSet = LocalizationText.GetText("Tutorial85");
                break;
        }
        return txtSet;
    }

    private void ShowRecomentSodaMachine()
    {
        // On level 10 with "LevelUp10" at 0, this forces the map tutorial to step 40. Because it
        // runs first in OnEnable, the isTutorialMap flag it sets also blocks boost suggestions and
        // Closed. Nothing happens when TutorialMap.instance is null.
        if(GameSetting.Num_Levels == 10 && PlayerPrefsX.GetInt("LevelUp10", 0) == 0)
        {
            if(TutorialMap.instance != null)
            {
                TutorialMap.isTutorialMap = true;
                TutorialMap.instance.SetStep(40);
            }
        }
    }
    /// <summary>
    /// Coin levels use key "889" and all other levels use "ui_72", with the same language-based
    /// sizing as the other goal texts.
    /// </summary>
    public void setTextPassLevel()
    {
        if (GameSetting.LevelCoin())
        {
            SetTextInforGoal(missonInfoText, "889");
        }
        else
        {
            SetTextInforGoal(missonInfoText, "ui_72");
        }
    }
    /// <summary>
    /// Overwrites only infoLvText1, using one of three keys for the isFinish groups listed. Values
    /// 1 to 4, 10 and 18, and anything outside 1 to 20, leave the text as it was.
    /// </summary>
    public void setTextIsfinih()
    {
        switch (GameSetting.isFinish)
        {
            case 5:
            case 8:
            case 13:
            case 14:
            case 20:
                infoLvText1.text = LocalizationText.GetText("887");
                break;
            case 6:
            case 11:
            case 17:
            case 19:
                infoLvText1.text = LocalizationText.GetText("888");
                break;
            case 7:
            case 9:
            case 12:
            case 15:
            case 16:
                infoLvText1.text = LocalizationText.GetText("886");
                break;
        }
    }

    /// <summary>
    /// Hides the parent objects of the three info texts. Nothing in this class turns them back on.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        missonInfoText.transform.parent.gameObject.SetActive(false);
        infoLvText1.transform.parent.gameObject.SetActive(false);
        infoLvText2.transform.parent.gameObject.SetActive(false);
    }
}
