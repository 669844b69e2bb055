/*
 * Drives the countdown clock shown over a cooking item and what happens when it runs out. OnEnable
 * resets the clock and starts a looping cooking sound, and Update fills the clock at 1/_timeNum
 * per second while the game is playing and no Noel or VIP endless tutorial is running. A Coke
 * finishes by setting its order id to 8 and hiding. Meat goes through two phases: the first
 * timeout plays the done animation and restarts the clock with the burn time, and the second
 * timeout burns it and may end the level. Completion flags live on the parent DragButton.
 * UsedBoostFastCook halves the remaining time on request.
 */
using BansheeGz.BGSpline.Curve;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class TimeCooking : MonoBehaviour
{

    [SerializeField] private Image _sodaEffect;

    /// <summary>
    /// The numeric values are fixed, so reordering entries changes what serialized scenes hold.
    /// </summary>
    public enum FoodOption
    {
        Meat = 0,
        Sucsage = 1,
        Coke = 2,
        Machine = 3
    }

    public FoodOption _foodOption;

    /// <summary>
    /// Set once an item has finished for good (Coke done or meat burned); it stops further timeout
    /// handling until OnEnable clears it.
    /// </summary>
    public bool isDone = false;

    protected DragButton _clickButton;

    /// <summary>
    /// Found lazily on first use and cached, so the item must sit under a DragButton before the
    /// first timeout or boost.
    /// </summary>
    protected DragButton ClickButton
    {
        get
        {
            if (_clickButton == null)
            {
                _clickButton = GetComponentInParent<DragButton>();
            }
            return _clickButton;
        }
    }

    protected GameManage _manage;

    /// <summary>
    /// Resolved on first use through the GameController tag and cached; it needs a tagged object
    /// carrying GameManage.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }


    /// <summary>
    /// Seconds elapsed in the current phase, compared against _timeNum.
    /// </summary>
    private float _timeCook = 0;

    /// <summary>
    /// Length of the current phase in seconds; it also sets the clock fill rate, so changing it
    /// mid-phase changes the speed of the remaining fill.
    /// </summary>
    public float _timeNum = 0;

    public Image imgClock, imgClockEmpty, imgClockFull, img;

    [SerializeField] private GameObject fastCook;

    public AudioSource audio;

    public AudioClip sound_done;

    public AudioClip sound_cooking;

    private bool isSound_done;

    /// <summary>
    /// Guards the pulse so only one grow-and-shrink sequence runs at a time.
    /// </summary>
    private bool completeScale = true;

    /// <summary>
    /// Runs on every activation, so reusing the object starts a fresh phase with cleared flags and
    /// an empty clock.
    /// </summary>
    void OnEnable()
    {
        isDone = false;
        isSound_done = false;
        _timeCook = 0;
        imgClockFull.fillAmount = 0;
        // The fast-cooking setting only picks the clock sprites here; no time is changed in this
        // method.
        if (GameConstan.fastCooking)
        {
            if (UIGamePlay.instance)
            {
                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;

            }
        }
        else
        {
            if (UIGamePlay.instance)
            {
                imgClock.sprite = UIGamePlay.instance.clock1;
                imgClockEmpty.sprite = UIGamePlay.instance.clock1_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock1_full;
            }
              
        }

        audio.clip = sound_cooking;
        audio.loop = true;
        audio.volume = SettingSoundMusic.volumSound;
        if (_foodOption == FoodOption.Coke)
        {
            audio.volume = SettingSoundMusic.volumSound;
        }
        audio.Play();

        // The burn duration is read on each enable, so a changed GameConstan value applies to the
        // next cooking round.
        Time_Burn_Item = GameConstan.TimeBurnItemBurger;
        isComplete = false;

    }

    private GameObject ClockParent;

    private string nameMeat;

    public SkeletonGraphic Meat;

    public SkeletonGraphic ColaMachine, Cola;

    /// <summary>
    /// Unity runs OnEnable before the first Start, so for a Coke the first activation is cut short
    /// here: it starts already done and hidden with id 8, and only later activations, which skip
    /// Start, run the timer.
    /// </summary>
    void Start()
    {
        // Meat animations are named by upgrade level, e.g. MeatUp 2 gives "B2_1" for done and
        // "B2_2" for burned.
        nameMeat = "B" + GameSetting.MeatUp + "_";
        if (_foodOption == FoodOption.Coke)
        {
            GetComponentInParent<DragOderFood>().idFood = 8;
            gameObject.SetActive(false);
            isDone = true;
        }
    }

    private float Time_Burn_Item;

    private bool isComplete;

    void Update()
    {
        // The looping sound follows the game state every frame, pausing while the game is not
        // playing and resuming when it is.
        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            audio.Pause();
        }
        else
        {
            audio.UnPause();
        }
        if (GameSetting._gameState == GameSetting.GameState.isPlaying && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            _timeCook += Time.deltaTime;

            // Resets the tint a previous burn phase may have turned red.
            if (imgClockFull.fillAmount < 0.75f)
                imgClockFull.color = Color.white;
            // With _timeNum 7, about 1/7 of the clock fills per second, so it is full after
            // roughly 7 seconds.
            imgClockFull.fillAmount += 1f / _timeNum * Time.deltaTime;


            if (imgClockFull.fillAmount >= 0.75f)
            {

                // The red tint and pulse appear only in the burn phase (isComplete), once the
                // clock is three-quarters full and until it is full.
                if (isComplete && imgClockFull.fillAmount < 1)
                {
                    imgClockFull.DOColor(Color.red, 0.1f);
                    if (completeScale)
                    {
                        completeScale = false;
                        ClockParent = imgClock.transform.parent.gameObject;
                        ClockParent.transform.DOScale(1.2f, 0.8f).OnComplete(() =>
                        {
                            ClockParent.transform.DOScale(0.9f, 0.8f).OnComplete(() =>
                            {
                                completeScale = true;
                            });
                        });
                    }
                }


            }

            // Image clamps fillAmount to 1, so this equality is reached once the clock fills;
            // isSound_done limits the done sound to once per phase and is cleared when the burn
            // phase starts.
            if (imgClockFull.fillAmount == 1 && !isSound_done)
            {
                isSound_done = true;
                audio.clip = sound_done;
                audio.loop = false;
                audio.volume = SettingSoundMusic.volumSound;
                audio.Play();
            }

            if (_foodOption == FoodOption.Coke)
            {
                if (_timeCook >= _timeNum && !isDone)
                {
                    GetComponentInParent<DragOderFood>().idFood = 8;
                    _timeCook = 0;
                    gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    isDone = true;
                    if (TutorialController.isTutorial)
                    {
                        if (TutorialController.CurrentStep == 8)
                        {
                            // During the tutorial, finishing the drink at step 8 moves it on to
                            // step 9.
                            TutorialController.instance.SetStep(9);
                        }
                    }
                }
            }
            else if (_timeCook >= _timeNum && !isDone)
            {
                // During TutorialController's tutorial the elapsed time is kept, so it carries
                // into the next phase's comparison.
                if (!TutorialController.isTutorial)
                {
                    _timeCook = 0;
                }
                if (GameConstan.fastCooking)
                {
                    fastCook.SetActive(false);
                }
                // The next phase defaults to 7 seconds; the meat branch below may replace this
                // with the burn time.
                _timeNum = 7;
                if (_foodOption == FoodOption.Meat)
                {
                    // MeatCompletel true means this is the second timeout, so the already cooked
                    // meat burns.
                    if (ClickButton.MeatCompletel)
                    {
                        if (TutorialController.isTutorial)
                        {
                            gameObject.SetActive(false);
                            return;
                        }
                        // If the game stopped playing this frame, the item just hides without
                        // being marked as burned.
                        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
                        {
                            gameObject.SetActive(false);
                            return;
                        }
                        // Called before the loss checks because it may set
                        // TutorialBurn.isTutorial, which then skips the no-burn loss below.
                        CallTutorialBurn();
                        Meat.startingAnimation = nameMeat + "2";
                        Meat.startingLoop = false;
                        Meat.Initialize(true);
                        GameSetting.hasBurn = true;
                        ClickButton.burn = true;
                        ClickButton.MeatCompletel = false;
                        gameObject.SetActive(false);
                        isDone = true;
                        // On levels that forbid burning, a burn outside the burn tutorial ends the
                        // game with error type 1.
                        if (GameSetting.LevelNoBurn() && !TutorialBurn.isTutorial)
                        {
                            GameSetting.numTypeError = 1;
                            TopBar.instance.CallGameLost();
                        }
                        if (GameSetting.isEndlessLv)
                        {
                            GameSetting.typeError = GameSetting.TypeError.NoBurn;
                            TopBar.instance.CallGameLostEndless();
                        }
                        AchievementControl.isBurn = true;
                        SoundManager.instance.Sound_Meat_Burn();
                        SupportTracking.item_fire++;
                    }
                    else
                    {
                        // First timeout: the meat switches to its done animation and then either
                        // stops (notFire) or starts the burn countdown.
                        Meat.Initialize(true);
                        Meat.startingAnimation = nameMeat + "1";
                        Meat.startingLoop = false;
                        Meat.Initialize(true);
                        if (GameConstan.notFire)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            // The burn phase reuses the same clock with the burn time and
                            // red-capable sprites, refilled from zero.
                            _timeNum = Time_Burn_Item;
                            isComplete = true;
                            imgClock.sprite = UIGamePlay.instance.clock2;
                            imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                            imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                            imgClockFull.fillAmount = 0;
                            isSound_done = false;
                        }
                        ClickButton.MeatCompletel = true;
                        if (TutorialController.isTutorial)
                        {
                            TutorialController.instance.SetStep(3);
                            
                        }
                        SoundManager.instance.Sound_Meat_Done();
                    }
                }
            }
            else if (GameConstan.notFire && !isDone)
            {
                if (_foodOption == FoodOption.Meat && ClickButton.MeatCompletel)
                {
                    gameObject.SetActive(false);
                }
                else if (_foodOption == FoodOption.Sucsage && ClickButton.SucsageComplete)
                {
                    gameObject.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// Shows the burn tutorial the first time meat burns, unless the level is endless, the game is
    /// over, a tutorial or win/lose screen is already up, or the "TutorialBurn" key is already
    /// saved. It pauses the game, fills the manager's canvas with the tutorial prefab and makes its
    /// hand button trigger this item's burn click.
    /// </summary>
    private void CallTutorialBurn()
    {
        if (GameSetting.isEndlessLv)
        {
            return;
        }
        if (GameSetting._gameState == GameSetting.GameState.isGameover || TutorialBurn.intance
            || Manage._StateGame || GameManage.instance._gameWin.active || GameManage.instance._gameLose.active || GameWin.intance)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("TutorialBurn"))
        {
            GameSetting._gameState = GameSetting.GameState.isPause;
            TutorialBurn.isTutorial = true;
            GameObject obj = Instantiate(Resources.Load("Prefab/Tutorial/TutorialBurn"), Vector3.one, Quaternion.identity) as GameObject;
            obj.transform.parent = Manage.gameObject.transform;
            // Zero offsets stretch the prefab to fill its new parent.
            obj.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            obj.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            obj.transform.localScale = Vector3.one;
            TutorialBurn.intance.hand.transform.position = transform.position;
            // The hand is placed on this item first, then shifted by 23 right and 35 down in its
            // local space.
            TutorialBurn.intance.hand.transform.localPosition = new Vector2(TutorialBurn.intance.hand.transform.localPosition.x + 23, TutorialBurn.intance.hand.transform.localPosition.y - 35);
            TutorialBurn.intance.hand.onClick.AddListener(transform.parent.GetComponent<DragButton>().ClickItemBurn);
        }
    }

    /// <summary>
    /// Halves the current phase length so the rest of the fill runs twice as fast, e.g. _timeNum 8
    /// with 3 s elapsed becomes 4, leaving 1 s. Meat and sausage are boosted only before they
    /// report complete.
    /// </summary>
    public void UsedBoostFastCook()
    {
        switch (_foodOption)
        {
            case FoodOption.Meat:
                if (!ClickButton.MeatCompletel)
                {
                    _timeNum /= 2;
                    imgClock.sprite = UIGamePlay.instance.clock3;
                    imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                }
                break;
            case FoodOption.Sucsage:
                if (!ClickButton.SucsageComplete)
                {
                    // The sausage time is halved twice here, e.g. 8 becomes 2.
                    _timeNum /= 2;
                    _timeNum /= 2;
                    imgClock.sprite = UIGamePlay.instance.clock3;
                    imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                }
                break;
            case FoodOption.Coke:
            // Drinks and machines have no completion check, so each call halves the time again.
            case FoodOption.Machine:
                _timeNum /= 2;
                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                break;
        }
    }


}
