/*
 * Drives one cooking clock. While the game is in the Playing state and neither the Noel nor the
 * VIP endless tutorial is running, it counts elapsed time, fills imgClockFull toward 1 over
 * _timeNum seconds and finishes the item when the time runs out. Soup and tea end in a single
 * timed phase that hides the clock and hands off to CookSoup or cookTeaControl. Sushi has two
 * phases that share _timeNum, _timeCook and the DragButton4's RiceCompletel flag: the first marks
 * the rice done and, unless GameConstan.notFire is set, restarts the clock as a burn countdown;
 * the second burns the pan and may end the level. OnEnable resets the clock for each new use, and
 * UsedBoostFastCook shortens a run already in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class TimeCooking4 : MonoBehaviour
{
    [SerializeField] Image _sodaEffect;
    public enum FoodOption { Sushi, Soup, Tea }
    public bool isDone;
    /// <summary>
    /// Seconds counted in the current phase; compared against _timeNum to end it, and reset to 0
    /// when a phase ends.
    /// </summary>
    float _timeCook;
    /// <summary>
    /// Length in seconds of the current phase. It is set from outside (TutorialRes4.ClickPanSushi
    /// uses GameSetting.TimeRice), replaced by Time_Burn_Item for the sushi burn phase, and halved
    /// by UsedBoostFastCook.
    /// </summary>
    public float _timeNum;

    public Image imgClock;
    public Image imgClockEmpty;
    public Image imgClockFull;
    public Image img;
    [SerializeField] GameObject fastCook;

    public AudioSource audio;
    public AudioClip sound_done;
    public AudioClip sound_cooking;
    bool isSound_done;

    bool isAnimationDonut;
    /// <summary>
    /// Lets only one grow-and-shrink tween pair run on the clock's parent at a time; it is set back
    /// to true when the shrink finishes.
    /// </summary>
    bool completeScale = true;
    GameObject ClockParent;
    [SerializeField] CookTea cookTeaControl;

    float Time_Burn_Item;
    /// <summary>
    /// True during the sushi burn countdown; only then does the clock turn red and pulse past three
    /// quarters.
    /// </summary>
    private bool isComplete;

    public FoodOption _foodOption;

    protected DragButton4 _clickButton;
    protected GameManage _manage;

    /// <summary>
    /// Found lazily on this object or its nearest parent and then cached; sushi and soup completion
    /// read its skeletonAnim and RiceCompletel.
    /// </summary>
    protected DragButton4 ClickButton
    {
        get
        {
            if (_clickButton == null)
                _clickButton = transform.GetComponentInParent<DragButton4>();
            return _clickButton;
        }
    }
    /// <summary>
    /// Looked up once through the object tagged GameController; if no such object exists on first
    /// use, GetComponent is called on null and throws.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            if (_manage == null)
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            return _manage;
        }
    }

    /// <summary>
    /// Runs each time the clock is shown: it resets the timer and fill, and picks the fast-cook
    /// (clock3) or normal (clock1) sprites when UIGamePlay exists. It then starts the cooking clip,
    /// which loops unless the parent is named Coke.
    /// </summary>
    void OnEnable()
    {
        this.isDone = false;
        isAnimationDonut = false;
        _timeCook = 0;
        imgClockFull.fillAmount = 0;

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
        if (transform.parent.name == "Coke")
        {
            audio.loop = false;
        }
        else
        {
            audio.loop = true;
        }
        audio.volume = SettingSoundMusic.volumSound;
        // Tea plays the cooking clip at the maximum sound volume rather than the current setting.
        if (_foodOption == FoodOption.Tea)
            audio.volume = SettingSoundMusic.volumSoundMax;
        audio.Play();

        // Reloaded on every enable so each burn countdown uses the current constant; isComplete
        // false means the clock starts in the cooking phase.
        Time_Burn_Item = GameConstan.TimeBurnItem;
        isComplete = false;
    }

    /// <summary>
    /// Start runs once, after the first OnEnable, so a tea clock starts its audio and then
    /// immediately hides and reports its first brew done without being timed.
    /// </summary>
    private void Start()
    {
        if (_foodOption == FoodOption.Tea)
        {
            gameObject.SetActive(false);
            isDone = true;
            cookTeaControl.DoneCookTeaFirst();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // During the Noel or VIP tutorials the audio is unpaused even though the timer below stays
        // stopped.
        if (GameSetting._gameState != GameSetting.GameState.Playing && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            audio.Pause();
        }
        else
        {
            audio.UnPause();
        }

        // TutorialRes4 is not checked here, so the clock keeps running during that tutorial.
        if (GameSetting._gameState == GameSetting.GameState.Playing && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            _timeCook += Time.deltaTime;
            if (imgClockFull.fillAmount < 0.75f) imgClockFull.color = Color.white;
            // Adds deltaTime/_timeNum so the fill goes from 0 to 1 in _timeNum seconds. For
            // example, _timeNum 5 at 0.02 s per frame adds 0.004 a frame, reaching 1 after 250
            // frames.
            imgClockFull.fillAmount += (1 / _timeNum * Time.deltaTime);

            // Warns that the burn is near. With a 6 s burn time, the red tint and pulsing start
            // after 4.5 s, at fill 0.75.
            if (imgClockFull.fillAmount >= 0.75f && isComplete)
            {
                if (imgClockFull.fillAmount < 1)
                {
                    imgClockFull.DOColor(Color.red, 0.1f);

                    if (completeScale)
                    {
                        completeScale = false;
                        ClockParent = imgClock.transform.parent.gameObject;
                        ClockParent.transform.DOScale(1.2f, 0.8f).OnComplete(delegate
                        {
                            ClockParent.transform.DOScale(0.9f, 0.8f).OnComplete(delegate
                            {
                                completeScale = true;
                            });
                        });
                    }
                }
            }
            // Exact equality works because Image clamps fillAmount at 1, so the done clip replaces
            // the looping cooking clip once the fill is full.
            if (imgClockFull.fillAmount == 1)
            {
                audio.clip = sound_done;
                audio.loop = false;
                audio.volume = SettingSoundMusic.volumSound;
                audio.Play();
            }

            if (this._foodOption == FoodOption.Soup)
            {
                // Soup has only one phase: it clears the Machine entry in the manager's
                // StateMachine, pauses the audio and lets CookSoup finish; isDone stops this block
                // from running again.
                if (_timeCook >= _timeNum && isDone == false)
                {
                    _timeCook = 0;
                    gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    Manage.StateMachine["Machine"] = 0;
                    isDone = true;
                    audio.Pause();
                    ClickButton.skeletonAnim.GetComponent<CookSoup>().DoneCookSoup();
                }
            }
            else if (_foodOption == FoodOption.Tea)
            {
                if (_timeCook >= _timeNum && isDone == false)
                {
                    _timeCook = 0;
                    gameObject.SetActive(false);
                    isDone = true;
                    cookTeaControl.DoneCookTea();
                }
            }
            else
            {
                // Common end of either sushi phase: the next countdown is always the burn time,
                // and the rice animation is cleared and hidden whichever phase just ended.
                if (_timeCook >= _timeNum && isDone == false)
                {
                    _timeCook = 0;
                    if (GameConstan.fastCooking)
                    {
                        fastCook.SetActive(false);
                    }

                    //bat dau het giay con
                    _timeNum = Time_Burn_Item;
                    isComplete = true;

                    var skeletonGraphicCook = ClickButton.skeletonAnim.GetComponent<CookRice>().skeleton;
                    skeletonGraphicCook.AnimationName = string.Empty;

                    ClickButton.skeletonAnim.SetActive(false);

                    if (this._foodOption == FoodOption.Sushi)//nướng hoàn thành
                    {
                        // RiceCompletel true means the rice was already done, so this expiry ends
                        // the burn countdown.
                        if (ClickButton.RiceCompletel)
                        {
                            // In the tutorial or outside play the clock just hides; isDone stays
                            // false and the rice does not burn.
                            if (TutorialRes4.isTutorial)
                            {
                                this.gameObject.SetActive(false);
                                return;
                            }
                            if (GameSetting._gameState != GameSetting.GameState.Playing)
                            {
                                this.gameObject.SetActive(false);
                                return;
                            }

                            transform.parent.gameObject.GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("panSushiBurn", GameSetting.PanSushiUp);
                            GameSetting.hasBurn = true;
                            ClickButton.burn = true;

                            ClickButton.RiceCompletel = false;

                            gameObject.SetActive(false);
                            isDone = true;

                            // Levels flagged by LevelNoBurn and endless levels both report a loss,
                            // each through its own TopBar call.
                            if (GameSetting.LevelNoBurn())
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
                            // Removes the smoke spawned at the done step, named with the (Clone)
                            // suffix that Instantiate adds. Find looks only among ClickButton's
                            // direct children, and .gameObject throws if nothing is found.
                            Destroy(ClickButton.transform.Find("cookingSmoke(Clone)").gameObject);

                            //sinh khoi
                            GameObject loadBurn = Instantiate(Resources.Load("burnSmoke")) as GameObject;
                            loadBurn.transform.SetParent(this.transform.parent);
                            loadBurn.transform.localPosition = new Vector3(0, 10, 0);
                            loadBurn.transform.localScale = Vector3.one;

                            SupportTracking.item_fire += 1;                            
                        }
                        else
                        {
                            // First expiry: the rice is done. With notFire the clock hides and no
                            // burn countdown follows; otherwise it restarts empty, with clock2
                            // sprites, for Time_Burn_Item seconds.
                            if (GameConstan.notFire)
                            {
                                gameObject.SetActive(false);
                            }
                            else
                            {
                                _timeNum = Time_Burn_Item;
                                isComplete = true;

                                imgClock.sprite = UIGamePlay.instance.clock2;
                                imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
                                imgClockFull.sprite = UIGamePlay.instance.clock2_full;
                                imgClockFull.fillAmount = 0;
                            }
                            
                            // Set in both cases, so the next expiry of this clock takes the burn
                            // branch above.
                            ClickButton.RiceCompletel = true;                                                                                   
                            SoundManager.instance.Sound_Meat_Done();
                            
                            GameObject loadCookingSmoke = Instantiate(Resources.Load("cookingSmoke")) as GameObject;
                            loadCookingSmoke.transform.SetParent(this.transform.parent);
                            loadCookingSmoke.transform.localPosition = new Vector3(0, 10, 0);
                            loadCookingSmoke.transform.localScale = Vector3.one;

                            if (TutorialRes4.isTutorial)
                            {
                                TutorialRes4.instance.SetStep(18);
                            }
                        }
                    }
                }
                else
                {
                    // With notFire, a sushi clock whose rice is done but which is still shown is
                    // hidden here, since no burn countdown runs.
                    if (GameConstan.notFire)
                    {
                        if (!isDone)
                        {
                            if (_foodOption == FoodOption.Sushi)
                            {
                                if (ClickButton.RiceCompletel)
                                {
                                    gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Halves the current phase without resetting _timeCook or the fill. With _timeNum 10 and 4 s
    /// elapsed (fill 0.4), _timeNum becomes 5, so the phase ends 1 s later, while the fill, now
    /// rising 0.2 per second, shows only 0.6.
    /// </summary>
    public void UsedBoostFastCook()
    {
        imgClock.sprite = UIGamePlay.instance.clock3;
        imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
        imgClockFull.sprite = UIGamePlay.instance.clock3_full;
        _timeNum = _timeNum / 2;
    }
}
