/*
 * Runs one countdown clock for a cooking item. Each time the clock is enabled it resets its timer
 * and fill, picks its sprites according to fast-cooking mode, and starts a cooking sound. Every
 * frame in Play state, while no Noel or VipEndless tutorial is running, it advances _timeCook and
 * the radial fill by deltaTime over _timeNum. When time runs out, a Machine fills free fried slots
 * on GameManage, and a Coke becomes a ready soda. A Bun or Donut first turns done and restarts the
 * clock with the burn time, then burns on a second expiry. The DragButton7 above this object holds
 * the MeatCompletel and SucsageComplete flags that tell the two phases apart.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeCooking7 : MonoBehaviour
{
    /// <summary>
    /// Bun and Donut go through a cook phase and then a burn phase; Coke and Machine finish after a
    /// single countdown.
    /// </summary>
    public enum FoodOption
    {
        Bun,
        Donut,
        Coke,
        Machine
    }

    [SerializeField]
    private Image _sodaEffect;

    public bool isDone;

    /// <summary>
    /// Seconds run in the current phase. It is compared with _timeNum and reset to 0 when a phase
    /// ends.
    /// </summary>
    private float _timeCook;

    /// <summary>
    /// Length of the current phase in seconds, used both for expiry and as the fill rate. After the
    /// cook phase it is set to 7 and then replaced by Time_Burn_Item. UsedBoostFastCook divides it.
    /// </summary>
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

    /// <summary>
    /// Cached on the first warning pulse so both tween callbacks scale the same object.
    /// </summary>
    private GameObject ClockParent;

    /// <summary>
    /// Values 2 and 3 raise the bun burn smoke to sorting order 4.
    /// </summary>
    public int IDClock;

    /// <summary>
    /// Burn-phase length, copied from GameConstan.TimeBurnItem on every enable.
    /// </summary>
    private float Time_Burn_Item;

    /// <summary>
    /// True once a Bun or Donut is done and counting towards burning. Only then can the red warning
    /// pulse run.
    /// </summary>
    private bool isComplete;

    public TimeCooking7.FoodOption _foodOption;

    protected DragButton7 _clickButton;

    protected GameManage _manage;

    /// <summary>
    /// Guard that lets only one grow-then-shrink tween chain run at a time. The chain's last
    /// callback sets it back to true.
    /// </summary>
    private bool completeScale = true;

    protected DragButton7 ClickButton
    {
        // Looks up the nearest DragButton7 on this object or its parents on first use, then caches
        // it.
        get
        {
            if (this._clickButton == null)
            {
                this._clickButton = base.transform.GetComponentInParent<DragButton7>();
            }
            return this._clickButton;
        }
    }

    protected GameManage Manage
    {
        // Finds the object tagged GameController on first use. If no such object exists,
        // GetComponent is called on null and throws.
        get
        {
            if (this._manage == null)
            {
                this._manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return this._manage;
        }
    }

    /// <summary>
    /// Runs on every activation, so each new cook starts from an empty clock and a zero timer.
    /// </summary>
    private void OnEnable()
    {
        this.isDone = false;
        this._timeCook = 0f;
        this.imgClockFull.fillAmount = 0f;
        // Fast-cooking mode shows the clock3 sprite set and normal mode shows clock1. Nothing
        // changes if UIGamePlay.instance is missing.
        if (GameConstan.fastCooking)
        {
            if (UIGamePlay.instance)
            {
                this.imgClock.sprite = UIGamePlay.instance.clock3;
                this.imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                this.imgClockFull.sprite = UIGamePlay.instance.clock3_full;
            }
        }
        else if (UIGamePlay.instance)
        {
            this.imgClock.sprite = UIGamePlay.instance.clock1;
            this.imgClockEmpty.sprite = UIGamePlay.instance.clock1_empty;
            this.imgClockFull.sprite = UIGamePlay.instance.clock1_full;
        }
        this.audio.clip = this.sound_cooking;
        // Under a parent named Coke the cooking sound plays once; every other item loops it until
        // the done sound replaces it.
        if (base.transform.parent.name == "Coke")
        {
            this.audio.loop = false;
        }
        else
        {
            this.audio.loop = true;
        }
        this.audio.volume = SettingSoundMusic.volumSound;
        if (this._foodOption == TimeCooking7.FoodOption.Coke)
        {
            this.audio.volume = SettingSoundMusic.volumSoundMax;
        }
        this.audio.Play();
        // Re-read on each enable, so a change to GameConstan.TimeBurnItem applies from the next
        // item on.
        this.Time_Burn_Item = GameConstan.TimeBurnItem;
        this.isComplete = false;
    }

    /// <summary>
    /// Start runs only once per component. The first Coke is therefore ready at once without a
    /// countdown, and later enables of the same clock use the countdown in Update.
    /// </summary>
    private void Start()
    {
        if (this._foodOption == TimeCooking7.FoodOption.Coke)
        {
            base.transform.GetComponentInParent<DragOrderFood7>().idFood = 9;
            this._timeCook = 0f;
            base.gameObject.SetActive(false);
            SoundManager.instance.Sound_dinkDone();
            this.img.sprite = FoodManager7.intance.soda1;
            this.isDone = true;
        }
    }

    private void Update()
    {
        // Audio is paused only when the game is out of Play and neither tutorial is running.
        // During either tutorial it plays even though the clock below is frozen.
        if (GameSetting._gameState != GameSetting.GameState.Play && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            this.audio.Pause();
        }
        else
        {
            this.audio.UnPause();
        }
        if (GameSetting._gameState == GameSetting.GameState.Play && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            this._timeCook += Time.deltaTime;
            // Under three quarters the fill is forced back to white, clearing the red tint left
            // from a previous burn warning.
            if (this.imgClockFull.fillAmount < 0.75f)
            {
                this.imgClockFull.color = Color.white;
            }
            // With _timeNum = 7 the fill grows by 1/7 per second and reaches 1 after 7 s, in step
            // with _timeCook reaching _timeNum. Image clamps fillAmount to the range 0 to 1.
            this.imgClockFull.fillAmount += 1f / this._timeNum * Time.deltaTime;
            // The warning shows only in the last quarter of the burn phase (isComplete true, fill
            // from 0.75 up to 1). It tints the fill red and pulses the clock's parent.
            if (this.imgClockFull.fillAmount >= 0.75f && this.isComplete && this.imgClockFull.fillAmount < 1f)
            {
                this.imgClockFull.DOColor(Color.red, 0.1f);
                // One pulse lasts 1.6 s: it grows to 1.2 over 0.8 s, then shrinks to 0.9 over 0.8
                // s. A new pulse starts while the warning condition still holds.
                if (this.completeScale)
                {
                    this.completeScale = false;
                    this.ClockParent = this.imgClock.transform.parent.gameObject;
                    this.ClockParent.transform.DOScale(1.2f, 0.8f).OnComplete(delegate
                    {
                        this.ClockParent.transform.DOScale(0.9f, 0.8f).OnComplete(delegate
                        {
                            this.completeScale = true;
                        });
                    });
                }
            }
            if (this.imgClockFull.fillAmount == 1f)
            {
                this.audio.clip = this.sound_done;
                this.audio.loop = false;
                this.audio.volume = SettingSoundMusic.volumSound;
                this.audio.Play();
            }
            if (this._foodOption == TimeCooking7.FoodOption.Machine)
            {
                // The Machine finishes once: it hides the clock and the smoke, fills fried slots,
                // hides the soup animation and pauses its sound.
                if (this._timeCook >= this._timeNum && !this.isDone)
                {
                    this._timeCook = 0f;
                    base.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    this.ClickButton.transform.Find("Machine/cookingSmoke").gameObject.SetActive(false);
                    // The upgrade level sets how many slots (Fried0 up to Fried2) can be filled.
                    // Only slots whose List_Fried entry is 0 are activated and marked 1. For
                    // example, at level 2 with Fried0 already 1 and Fried1 at 0, only Fried1 is
                    // filled.
                    if (GameSetting.MachineSoup7Up == 1)
                    {
                        if (this.Manage.List_Fried["Fried0"] == 0)
                        {
                            this.Manage.List_Fried["Fried0"] = 1;
                            this.Manage.Fried[0].SetActive(true);
                            this.Manage.Fried[0].GetComponent<DragOrderFood7>().idFood = 10;
                        }
                        this.Manage.StateMachine["Machine"] = 0;
                    }
                    else if (GameSetting.MachineSoup7Up == 2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (this.Manage.List_Fried["Fried" + i] == 0)
                            {
                                this.Manage.List_Fried["Fried" + i] = 1;
                                this.Manage.Fried[i].SetActive(true);
                                this.Manage.Fried[i].GetComponent<DragOrderFood7>().idFood = 10;
                            }
                        }
                        this.Manage.StateMachine["Machine"] = 0;
                    }
                    else if (GameSetting.MachineSoup7Up == 3)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (this.Manage.List_Fried["Fried" + j] == 0)
                            {
                                this.Manage.List_Fried["Fried" + j] = 1;
                                this.Manage.Fried[j].SetActive(true);
                                this.Manage.Fried[j].GetComponent<DragOrderFood7>().idFood = 10;
                            }
                        }
                        this.Manage.StateMachine["Machine"] = 0;
                    }
                    FoodManager7.intance.soupSpine.gameObject.SetActive(false);
                    this.isDone = true;
                    this.audio.Pause();
                }
            }
            else if (this._foodOption == TimeCooking7.FoodOption.Coke)
            {
                // The same ready-soda change as in Start, used for every Coke countdown after the
                // first.
                if (this._timeCook >= this._timeNum && !this.isDone)
                {
                    base.transform.GetComponentInParent<DragOrderFood7>().idFood = 9;
                    this._timeCook = 0f;
                    base.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    this.img.sprite = FoodManager7.intance.soda1;
                    this.isDone = true;
                    if (TutorialRes7.isTutorial && TutorialRes7.CurrentStep == 9)
                    {
                        TutorialRes7.instance.SetStep(9);
                    }
                }
            }
            else if (this._timeCook >= this._timeNum && !this.isDone)
            {
                // During TutorialRes7 the elapsed time is kept, so the following phase
                // counts on from it instead of from 0.
                if (!TutorialRes7.isTutorial)
                {
                    this._timeCook = 0f;
                }
                if (GameConstan.fastCooking)
                {
                    this.fastCook.SetActive(false);
                }
                this._timeNum = 7f;
                // An expiry with the DragButton7 flag already set is the burn expiry. Otherwise
                // this is the end of the cook phase.
                if (this._foodOption == TimeCooking7.FoodOption.Bun)
                {
                    if (this.ClickButton.MeatCompletel)
                    {
                        // While TutorialRes7 runs, the clock is only hidden, so tutorial meat
                        // never burns.
                        if (TutorialRes7.isTutorial)
                        {
                            base.gameObject.SetActive(false);
                            return;
                        }
                        if (GameSetting._gameState != GameSetting.GameState.Play)
                        {
                            base.gameObject.SetActive(false);
                            return;
                        }
                        // The Bun child must contain a cookingSmoke(Clone). Transform.Find returns
                        // null otherwise, and reading .gameObject throws.
                        UnityEngine.Object.Destroy(this.ClickButton.transform.Find("Bun/cookingSmoke(Clone)").gameObject);
                        GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("burnSmoke") as GameObject);
                        gameObject.transform.SetParent(this.ClickButton.transform.Find("Bun"));
                        gameObject.transform.localPosition = Vector3.zero;
                        gameObject.transform.localScale = Vector3.one;
                        if (this.IDClock == 2 || this.IDClock == 3)
                        {
                            gameObject.GetComponent<ParticleSystemRenderer>().sortingOrder = 4;
                        }
                        SoundManager.PlaySound(gameObject, "ResSoundBurger/meat_burn");
                        this.img.sprite = FoodManager7.intance.bunFire;
                        GameSetting.hasBurn = true;
                        this.ClickButton.burn = true;
                        // Clearing the done flag together with burn = true means the DragButton7
                        // now holds burnt meat rather than finished meat.
                        this.ClickButton.MeatCompletel = false;
                        base.gameObject.SetActive(false);
                        this.isDone = true;
                        // Scans indices 0 through Round_Pan_Num inclusive, so Clock_Round needs
                        // Round_Pan_Num + 1 entries. The bread animation stays visible if any of
                        // those clocks is active and is hidden otherwise.
                        for (int k = 0; k <= GameSetting.Round_Pan_Num; k++)
                        {
                            if (this.Manage.Clock_Round[k].activeSelf)
                            {
                                FoodManager7.intance.timeBreadSpine.gameObject.SetActive(true);
                                break;
                            }
                            if (!this.Manage.Clock_Round[k].activeSelf)
                            {
                                FoodManager7.intance.timeBreadSpine.gameObject.SetActive(false);
                            }
                        }
                        // On no-burn levels a burn sets error type 1 and loses the level, except
                        // during TutorialBurn. In endless mode a burn always ends the run.
                        if (GameSetting.LevelNoBurn())
                        {
                            GameSetting.numTypeError = 1;
                            if (!TutorialBurn.isTutorial)
                            {
                                TopBar.instance.CallGameLost();
                            }
                        }
                        AchievementControl.isBurn = true;
                        if (GameSetting.isEndlessLv)
                        {
                            GameSetting.typeError = GameSetting.TypeError.NoBurn;
                            TopBar.instance.CallGameLostEndless();
                        }
                        SupportTracking.item_fire++;
                    }
                    else
                    {
                        this.img.sprite = FoodManager7.intance.bunDone;
                        // With notFire the clock is simply hidden and the food stays done.
                        // Otherwise the clock restarts empty with the burn time and clock2
                        // sprites, and isComplete turns on the warning.
                        if (GameConstan.notFire)
                        {
                            base.gameObject.SetActive(false);
                        }
                        else
                        {
                            this._timeNum = this.Time_Burn_Item;
                            this.isComplete = true;
                            this.imgClock.sprite = UIGamePlay.instance.clock2;
                            this.imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                            this.imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                            this.imgClockFull.fillAmount = 0f;
                        }
                        // Setting the flag makes the next expiry take the burn branch. Enabling
                        // raycasts on the parent Image lets the done food receive pointer input.
                        this.ClickButton.MeatCompletel = true;
                        base.transform.parent.GetComponent<Image>().raycastTarget = true;
                        if (TutorialRes7.isTutorial)
                        {
                            TutorialRes7.instance.SetStep(2);
                        }
                    }
                }
                else if (this._foodOption == TimeCooking7.FoodOption.Donut)
                {
                    // Same two phases as the bun, using the DonutCook child. The burn smoke always
                    // gets sorting order 4 and a looping burn sound, and there is no TutorialRes7
                    // exception.
                    if (this.ClickButton.SucsageComplete)
                    {
                        if (GameSetting._gameState != GameSetting.GameState.Play)
                        {
                            base.gameObject.SetActive(false);
                            return;
                        }
                        this.img.sprite = FoodManager7.intance.donutFire;
                        UnityEngine.Object.Destroy(this.ClickButton.transform.Find("DonutCook/cookingSmoke(Clone)").gameObject);
                        GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("burnSmoke") as GameObject);
                        gameObject2.transform.SetParent(this.ClickButton.transform.Find("DonutCook"));
                        gameObject2.transform.localPosition = Vector3.zero;
                        gameObject2.transform.localScale = Vector3.one;
                        gameObject2.GetComponent<ParticleSystemRenderer>().sortingOrder = 4;
                        SoundManager.PlayLoopSound(gameObject2, "Music/hotdog_burn");
                        GameSetting.hasBurn = true;
                        this.ClickButton.burn = true;
                        this.ClickButton.SucsageComplete = false;
                        base.gameObject.SetActive(false);
                        this.isDone = true;
                        if (GameSetting.LevelNoBurn())
                        {
                            GameSetting.numTypeError = 1;
                            if (!TutorialBurn.isTutorial)
                            {
                                TopBar.instance.CallGameLost();
                            }
                        }
                        AchievementControl.isBurn = true;
                        if (GameSetting.isEndlessLv)
                        {
                            GameSetting.typeError = GameSetting.TypeError.NoBurn;
                            TopBar.instance.CallGameLostEndless();
                        }
                        SupportTracking.item_fire++;
                    }
                    else
                    {
                        this.img.sprite = FoodManager7.intance.donutDone;
                        if (GameConstan.notFire)
                        {
                            base.gameObject.SetActive(false);
                        }
                        else
                        {
                            this._timeNum = this.Time_Burn_Item;
                            this.isComplete = true;
                            this.imgClock.sprite = UIGamePlay.instance.clock2;
                            this.imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                            this.imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                            this.imgClockFull.fillAmount = 0f;
                        }
                        this.ClickButton.SucsageComplete = true;
                        base.transform.parent.GetComponent<Image>().raycastTarget = true;
                    }
                }
            }
            else if (GameConstan.notFire)
            {
                if (!this.isDone && this._foodOption == TimeCooking7.FoodOption.Bun && this.ClickButton.MeatCompletel)
                {
                    base.gameObject.SetActive(false);
                }
                else if (!this.isDone && this._foodOption == TimeCooking7.FoodOption.Donut && this.ClickButton.SucsageComplete)
                {
                    base.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Called from outside to speed up the running countdown. It divides _timeNum and shows the
    /// clock3 sprites, while _timeCook and the fill keep their current values.
    /// </summary>
    public void UsedBoostFastCook()
    {
        switch (this._foodOption)
        {
            case TimeCooking7.FoodOption.Bun:
                // A bun is sped up only in its cook phase, so the burn timer is never shortened.
                // For example, 10 s becomes 5 s.
                if (!this.ClickButton.MeatCompletel)
                {
                    this._timeNum /= 2f;
                    this.imgClock.sprite = UIGamePlay.instance.clock3;
                    this.imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    this.imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                    return;
                }
                return;
            case TimeCooking7.FoodOption.Donut:
                // A donut in its cook phase has _timeNum divided by 2 twice, to a quarter: 8 s
                // becomes 2 s.
                if (!this.ClickButton.SucsageComplete)
                {
                    this._timeNum /= 2f;
                    this._timeNum /= 2f;
                    this.imgClock.sprite = UIGamePlay.instance.clock3;
                    this.imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    this.imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                    return;
                }
                return;
            case TimeCooking7.FoodOption.Coke:
            case TimeCooking7.FoodOption.Machine:
                this._timeNum /= 2f;
                this.imgClock.sprite = UIGamePlay.instance.clock3;
                this.imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                this.imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                return;
        }
    }

    /// <summary>
    /// Together with ScaleCallBack2 this forms an endless pulse on the given clock: it grows to 1.2
    /// over 0.8 s, shrinks to 0.8, and repeats through each other's OnComplete, logging every step.
    /// </summary>
    private void ScaleCallBack(Image clock)
    {
        clock.transform.DOScale(1.2f, 0.8f).OnComplete(delegate
        {
            this.ScaleCallBack2(clock);
            UnityEngine.Debug.LogError("complete");
        });
        UnityEngine.Debug.LogError("scale call back");
    }

    private void ScaleCallBack2(Image clock)
    {
        clock.transform.DOScale(0.8f, 0.8f).OnComplete(delegate
        {
            this.ScaleCallBack(clock);
        });
        UnityEngine.Debug.LogError("scale call back2");
    }

    /// <summary>
    /// Shrinks the clock to 0.7 over one second.
    /// </summary>
    private void ScaleCallBack3()
    {
        this.imgClock.transform.DOScale(0.7f, 1f);
    }
}
