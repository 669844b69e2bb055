/*
 * Runs the countdown clock for one cooking item that sits under a DragButton1: each frame in play
 * it adds to a timer and fills a clock image over _timeNum seconds. When the time runs out, what
 * happens depends on _foodOption. The guacamole machine fills free GameManage Fried slots. Coke
 * marks its parent order with id 12. Burrito and taco first switch to a done state and restart the
 * clock as a burn countdown; a second timeout burns the item and may end the level. The Complete
 * flags on the DragButton1 are the shared state that tells the first timeout from the second.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class TimeCooking1 : MonoBehaviour
{
    [SerializeField]
    private Image _sodaEffect;

    public bool isDone;

    private float _timeCook;

    public float _timeNum;

    public Image imgClock;

    public Image imgClockEmpty;

    public Image imgClockFull;

    public Image img;

    [SerializeField]
    private GameObject fastCook;

    public AudioSource audio;

    public AudioClip sound_done;

    public AudioClip sound_cooking;

    private bool isSound_done;

    private GameObject ClockParent;

    public enum FoodOption
    {
        Burrito,
        Taco,
        Coke,
        MachineGuacamol
    }

    public SkeletonGraphic imgFoodSpine;

    public SkeletonGraphic machineCokeSpine;

    private float Time_Burn_Item;

    private bool isComplete;

    public FoodOption _foodOption;

    private bool completeScale = true;

    protected DragButton1 _clickButton;

    /// <summary>
    /// Looks the DragButton1 up in the parents on first use and keeps it afterwards.
    /// </summary>
    protected DragButton1 ClickButton
    {
        get
        {
            if (_clickButton == null)
            {
                _clickButton = base.transform.GetComponentInParent<DragButton1>();
            }
            return _clickButton;
        }
    }

    protected GameManage _manage;

    /// <summary>
    /// Finds the object tagged "GameController" on first use and caches its GameManage.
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
    /// Each enable starts a fresh cook, so the clock, the done flag and the burn phase are reset
    /// here rather than once in Start.
    /// </summary>
    private void OnEnable()
    {
        isDone = false;
        _timeCook = 0f;
        imgClockFull.fillAmount = 0f;

        // Fast cooking uses the clock3 sprite set, normal cooking uses clock1; the sprites stay as
        // they were if there is no UIGamePlay instance.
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
            audio.volume = SettingSoundMusic.volumSoundMax;
        }
        audio.Play();
        // The burn countdown length is read here and later replaces _timeNum once a burrito or
        // taco is done.
        Time_Burn_Item = GameConstan.TimeBurnItem;
        isComplete = false;
    }

    /// <summary>
    /// Start runs after the first OnEnable, so a Coke timer starts its looping sound and is then
    /// hidden at once, with its order already marked as id 12 and done.
    /// </summary>
    private void Start()
    {
        if (_foodOption == FoodOption.Coke)
        {
            base.transform.GetComponentInParent<DragOderFood1>().idFood = 12;
            base.gameObject.SetActive(false);
            isDone = true;
        }
    }

    private void Update()
    {
        // The sound pauses whenever the game state is not 0 or either tutorial is running, the
        // same condition that stops the timer below.
        if (GameSetting._gameState != 0 && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            audio.Pause();
        }
        else
        {
            audio.UnPause();
        }

        if (GameSetting._gameState == 0 && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            _timeCook += Time.deltaTime;

            if (imgClockFull.fillAmount < 0.75f)
            {
                imgClockFull.color = Color.white;
            }
            // Fill grows by 1/_timeNum per second, so it reaches full after about _timeNum
            // seconds: with _timeNum 8 and a 0.02 s frame it adds 0.0025 per frame, about 400
            // frames.
            imgClockFull.fillAmount += 1f / _timeNum * Time.deltaTime;

            // The red warning and pulse only run in the burn phase (isComplete) while the fill is
            // between 0.75 and 1.
            if (imgClockFull.fillAmount >= 0.75f && isComplete && imgClockFull.fillAmount < 1)
            {
                imgClockFull.DOColor(Color.red, 0.1f);

                // completeScale stays false until the grow to 1.2 and shrink to 0.9 (0.8 s each)
                // have both finished, so only one pulse chain runs at a time.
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

            // While the fill is exactly full, the source is switched to the non-looping done clip
            // and played.
            if (imgClockFull.fillAmount == 1f)
            {
                audio.clip = sound_done;
                audio.loop = false;
                audio.volume = SettingSoundMusic.volumSound;
                audio.Play();
            }

            if (_foodOption == FoodOption.MachineGuacamol)
            {
                // Guacamole: on timeout the timer hides, the machine smoke under the DragButton1
                // is turned off and the machine state is set back to 0.
                if (_timeCook >= _timeNum && !isDone)
                {
                    _timeCook = 0f;
                    base.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    ClickButton.transform.Find("Machine/cookingSmoke").gameObject.SetActive(false);
                    // The upgrade level sets how many Fried slots (1 to 3) may be filled; only
                    // empty slots (value 0) are set to 1, shown and given id 13. With level 2,
                    // Fried0 taken and Fried1 empty, only Fried1 is filled. Any other level fills
                    // no slot but still ends the cook.
                    if (MexicanData.GuacamolMachineUp == 1)
                    {
                        if (Manage.List_Fried["Fried0"] == 0)
                        {
                            Manage.List_Fried["Fried0"] = 1;
                            Manage.Fried[0].SetActive(true);
                            Manage.Fried[0].GetComponent<DragOderFood1>().idFood = 13;
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    else if (MexicanData.GuacamolMachineUp == 2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<DragOderFood1>().idFood = 13;
                            }
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    else if (MexicanData.GuacamolMachineUp == 3)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<DragOderFood1>().idFood = 13;
                            }
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    isDone = true;
                    audio.Pause();
                }
            }
            else if (_foodOption == FoodOption.Coke)
            {
                // Coke: on timeout the parent order becomes id 12 and the timer hides.
                if (_timeCook >= _timeNum && !isDone)
                {
                    base.transform.GetComponentInParent<DragOderFood1>().idFood = 12;
                    _timeCook = 0f;
                    base.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    isDone = true;
                }
            }
            else
            {
                // Burrito and taco: each timeout resets the timer and moves to the burn countdown;
                // the Complete flag on the DragButton1 decides whether this timeout means done or
                // burnt.
                if (_timeCook >= _timeNum && !isDone)
                {
                    _timeCook = 0f;

                    if (GameConstan.fastCooking)
                    {
                        fastCook.SetActive(false);
                    }
                    _timeNum = Time_Burn_Item;
                    isComplete = true;
                    if (_foodOption == FoodOption.Burrito)
                    {
                        // BurritoComplete already true means this is the second timeout, so the
                        // burrito burns.
                        if (ClickButton.BurritoComplete)
                        { // BURN
                        // During this tutorial, or when the game is not in state 0, the timer just
                        // hides with no burn state or penalty.
                        if (TutorialRestaurant1.isTutorial)
                        {
                            base.gameObject.SetActive(false);
                            return;
                        }
                            if (GameSetting._gameState != 0)
                            {
                                base.gameObject.SetActive(false);
                                return;
                            }
                            // The animation name ends with the meat upgrade level, so each level
                            // has its own burn animation.
                            imgFoodSpine.startingAnimation="Burrito-burn" + MexicanData.MeatBurritoUp;
                            imgFoodSpine.startingLoop=true;
                            imgFoodSpine.Initialize(true);
                            GameSetting.hasBurn = true;
                            ClickButton.burn = true;
                            ClickButton.BurritoComplete = false;
                            base.gameObject.SetActive(false);
                            isDone = true;

                            // no burn
                            if (GameSetting.LevelNoBurn() && !TutorialBurn.isTutorial) {
                                GameSetting.numTypeError = 1;
                                TopBar.instance.CallGameLost();
                            }

                            AchievementControl.isBurn = true;

                            //endless
                            if (GameSetting.isEndlessLv) {
                                GameSetting.typeError = GameSetting.TypeError.NoBurn;
                                TopBar.instance.CallGameLostEndless();
                            }

                            SupportTracking.item_fire++;
                        }
                        else
                        {
                            // First timeout: the burrito is done, and the tutorial hint is shown
                            // if TutorialRes2 is running.
                            if (TutorialRes2.isTutorial)
                            {
                                TutorialRes2.instance.handB2.SetActive(true);
                            }
                            imgFoodSpine.startingAnimation= "Burrito-done" + MexicanData.MeatBurritoUp;
                            imgFoodSpine.startingLoop=true;
                            imgFoodSpine.Initialize(true);
                            // With notFire or in TutorialRes2 there is no burn countdown, so the
                            // timer hides; otherwise the clock switches to the clock2 sprites and
                            // refills from 0 over the burn time.
                            if (GameConstan.notFire || TutorialRes2.isTutorial)
                            {
                                base.gameObject.SetActive(false);
                            }
                            else
                            {
                                _timeNum = Time_Burn_Item;
                                isComplete = true;
                                imgClock.sprite = UIGamePlay.instance.clock2;
                                imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                                imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                                imgClockFull.fillAmount = 0f;
                            }
                            // Set last so the next timeout takes the burn branch above.
                            ClickButton.BurritoComplete = true;
                        }
                    }
                    else if (_foodOption == FoodOption.Taco)
                    { // TACO
                        // TacoCompletel true means the taco is already done and this timeout burns
                        // it; unlike the burrito, no tutorial check skips the burn.
                        if (ClickButton.TacoCompletel)
                        { // BURN
                            if (GameSetting._gameState != 0)
                            {
                                base.gameObject.SetActive(false);
                                return;
                            }
                            imgFoodSpine.startingAnimation= "Taco-burn" + MexicanData.MeatTacoUp;
                            imgFoodSpine.startingLoop=true;
                            imgFoodSpine.Initialize(true);
                            GameSetting.hasBurn = true;
                            ClickButton.burn = true;
                            ClickButton.TacoCompletel = false;
                            base.gameObject.SetActive(false);
                            isDone = true;

                        // no burn
                        if (GameSetting.LevelNoBurn() && !TutorialBurn.isTutorial) {
                            GameSetting.numTypeError = 1;
                            TopBar.instance.CallGameLost();
                        }

                        AchievementControl.isBurn = true;

                        //endless
                        if (GameSetting.isEndlessLv) {
                            GameSetting.typeError = GameSetting.TypeError.NoBurn;
                            TopBar.instance.CallGameLostEndless();
                        }

                        SupportTracking.item_fire++;
                        }
                        else
                        {
                            imgFoodSpine.startingAnimation= "Taco-done" + MexicanData.MeatTacoUp;
                            imgFoodSpine.startingLoop=true;
                            imgFoodSpine.Initialize(true);
                            // With notFire the taco timer hides at done; otherwise the burn
                            // countdown starts with the clock2 sprites.
                            if (GameConstan.notFire)
                            {
                                base.gameObject.SetActive(false);
                            }
                            else
                            {
                                _timeNum = Time_Burn_Item;
                                isComplete = true;
                                imgClock.sprite = UIGamePlay.instance.clock2;
                                imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                                imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                                imgClockFull.fillAmount = 0f;
                            }
                            ClickButton.TacoCompletel = true;
                        }
                    }
                }
                else
                {
                    // Before timeout, a timer whose item is already done and has no burn countdown
                    // (notFire) is hidden.
                    if (GameConstan.notFire && !isDone && _foodOption == FoodOption.Burrito && ClickButton.BurritoComplete)
                    {
                        base.gameObject.SetActive(false);
                    }
                    else if (GameConstan.notFire && !isDone && _foodOption == FoodOption.Taco && ClickButton.TacoCompletel)
                    {
                        base.gameObject.SetActive(false);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Shortens the current cook by cutting _timeNum, while _timeCook keeps the time already spent,
    /// and switches to the clock3 sprites. Coke and guacamole are halved; taco is halved and
    /// burrito quartered, but only before they are done, so a burn countdown is never shortened. A
    /// burrito with _timeNum 8 goes to 4 and then to 2.
    /// </summary>
    public void UsedBoostFastCook()
    {
        switch (_foodOption)
        {
            case FoodOption.Coke:
            case FoodOption.MachineGuacamol:
                _timeNum /= 2;

                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                break;
            case FoodOption.Taco:
                if (!ClickButton.TacoCompletel)
                {
                    _timeNum /= 2;

                    imgClock.sprite = UIGamePlay.instance.clock3;
                    imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                }
                break;
            case FoodOption.Burrito:
                if (!ClickButton.BurritoComplete)
                {
                    _timeNum /= 2;
                    _timeNum /= 2;


                    imgClock.sprite = UIGamePlay.instance.clock3;
                    imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                }
                break;
        }
    }
}
