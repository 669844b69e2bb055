/*
 * Runs a countdown for one cooking slot and shows it as a radial clock fill. When the time is up,
 * it turns the slot's item into its finished or burnt form. OnEnable resets the timer, picks the
 * clock sprites and starts the cooking sound. Update advances the timer and the fill only while
 * the game is playing and neither the Noel nor the VipEndless tutorial is running, then branches
 * on _foodOption. Machine fills free fried slots on GameManage, Coke marks the drink done, and
 * Sucsage runs two phases: the first expiry makes it done and restarts the clock as a burn
 * countdown, and the second expiry burns it. The parent DragButton6 holds the SucsageComplete and
 * burn flags that carry state between the two phases.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class TimeCooking6 : MonoBehaviour
{
    [SerializeField] private Image _sodaEffect;

    public enum FoodOption { Meat, Sucsage, Coke, Machine }

    public bool isDone = false;
    /// <summary>
    /// Seconds elapsed in the current phase, compared against _timeNum; reset to zero on enable and
    /// on each completion.
    /// </summary>
    float _timeCook;
    /// <summary>
    /// Duration of the current phase in seconds, which also sets the fill rate of 1/_timeNum per
    /// second so the clock and timer finish together; for example 5 gives 0.2 of fill per second.
    /// </summary>
    public float _timeNum;

    public Image imgClock;
    public Image imgClockEmpty;
    public Image imgClockFull;
    public Image img;
    [SerializeField] GameObject fastCook;

    public AudioSource audio;
    public AudioClip sound_done, sound_cooking;
    /// <summary>
    /// Ensures the done sound plays once per phase; cleared on enable and when the burn phase
    /// starts.
    /// </summary>
    private bool isSound_done = false;

    [SerializeField] Image mozarella, peppers, mushroom, sauce, pepperoni;
    /// <summary>
    /// Indices 0 to 4 are the burnt sprites for mozarella, peppers, mushroom, sauce and pepperoni
    /// in that order; index 5 replaces mozarella when the item is done.
    /// </summary>
    [SerializeField] Sprite[] listItemBurn;
    private GameObject ClockParent;

    public FoodOption _foodOption;

    protected DragButton6 _clickButton;
    /// <summary>
    /// Looked up on the parent chain on first use and cached afterwards.
    /// </summary>
    protected DragButton6 ClickButton
    {
        get
        {
            if (_clickButton == null)
            {
                _clickButton = gameObject.transform.GetComponentInParent<DragButton6>();
            }

            return _clickButton;
        }
    }

    protected GameManage _manage;
    /// <summary>
    /// Found through the GameController tag on first use and cached afterwards.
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
    /// Copied from GameConstan.TimeBurnItem on every enable and used as the length of the burn
    /// countdown.
    /// </summary>
    private float Time_Burn_Item;
    /// <summary>
    /// True only during the burn countdown, and the red warning depends on it.
    /// </summary>
    private bool isComplete = false;
    /// <summary>
    /// Lets only one grow-and-shrink pulse run at a time; the last tween callback sets it back to
    /// true.
    /// </summary>
    private bool completeScale = true;

    void OnEnable()
    {
        // Runs on every enable, so a reused slot starts fresh from zero fill with the done sound
        // re-armed.
        isDone = false;
        isSound_done = false;
        _timeCook = 0;
        imgClockFull.fillAmount = 0;
        // Fast cooking uses the clock3 sprite set and normal cooking uses clock1; with no
        // UIGamePlay instance the existing sprites stay.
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
        // A parent named Coke plays the cooking sound once, and every other parent loops it.
        if (transform.parent.name == "Coke")
        {
            audio.loop = false;
        }
        else
        {
            audio.loop = true;
        }
        audio.volume = SettingSoundMusic.volumSound;
        if (_foodOption == FoodOption.Coke)
        {
            audio.volume = SettingSoundMusic.volumSoundMax;
        }
        audio.Play();

        Time_Burn_Item = GameConstan.TimeBurnItem;
        isComplete = false;
    }

    /// <summary>
    /// Start runs once, after the first OnEnable, so a Coke slot begins already done with idFood
    /// 13. Later enables go through the timed Coke branch in Update.
    /// </summary>
    private void Start()
    {
        if (_foodOption == FoodOption.Coke)
        {
            transform.GetComponentInParent<DragOrderFood6>().idFood = 13;
            _timeCook = 0;
            gameObject.SetActive(false);
            SoundManager.instance.Sound_dinkDone();
            img.sprite = FoodManager6.instance._soda;
            isDone = true;
        }
    }

    void Update()
    {
        // During a tutorial the sound keeps playing even though the timer below does not advance.
        if (GameSetting._gameState != GameSetting.GameState.Playing && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            audio.Pause();
        }
        else
        {
            audio.UnPause();
        }

        if (GameSetting._gameState == GameSetting.GameState.Playing && !TutorialNoel.isTutorial && !TutorialVipEndless.isTutorial)
        {
            _timeCook += Time.deltaTime;
            if (imgClockFull.fillAmount < 0.75f)
            {
                imgClockFull.color = Color.white;
            }
            // Image clamps fillAmount to 1, so the exact comparison with 1 below succeeds once the
            // fill has saturated.
            imgClockFull.fillAmount += (1f / _timeNum) * Time.deltaTime;
            // The clock turns red only in the burn countdown, between 75% fill and full.
            if (imgClockFull.fillAmount >= 0.75f && isComplete && imgClockFull.fillAmount < 1)
            {
                imgClockFull.DOColor(Color.red, 0.1f);
                if (completeScale)
                {
                    completeScale = false;
                    ClockParent = imgClock.transform.parent.gameObject;
                    // Pulses the clock's parent up to 1.2 and back to 0.9, taking 0.8 seconds for
                    // each half.
                    ClockParent.transform.DOScale(1.2f, 0.8f).OnComplete(() => ClockParent.transform.DOScale(0.9f, 0.8f).OnComplete(() => completeScale = true));
                }
            }
            if (imgClockFull.fillAmount == 1 && !isSound_done)
            {
                isSound_done = true;
                audio.clip = sound_done;
                audio.loop = false;
                audio.volume = SettingSoundMusic.volumSound;
                audio.Play();
            }

            // isDone stops each branch from completing twice until the next OnEnable.
            if (_foodOption == FoodOption.Machine)
            {
                if (_timeCook >= _timeNum && !isDone)
                {
                    _timeCook = 0;
                    gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    ClickButton.transform.Find("Machine/cookingSmoke").gameObject.SetActive(false);
                    // The upgrade level (1, 2 or 3) sets how many Fried slots may be filled. Only
                    // slots marked 0 in List_Fried are filled and set to 1; occupied ones are left
                    // alone. For example, at level 2 with Fried0 taken, only Fried1 is filled.
                    if (GameSetting.ChickenMachineUp == 1)
                    {
                        if (Manage.List_Fried["Fried0"] == 0)
                        {
                            Manage.List_Fried["Fried0"] = 1;
                            Manage.Fried[0].SetActive(true);
                            Manage.Fried[0].GetComponent<DragOrderFood6>().idFood = 14;
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    else if (GameSetting.ChickenMachineUp == 2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<DragOrderFood6>().idFood = 14;
                                GameObject fried = Manage.Fried[i];
                                // At level 2 only, each newly filled slot pops to 1.15 by 1.1 and
                                // back, 0.2 seconds each way.
                                LeanTween.scale(fried, new Vector3(1.15f, 1.1f, 1), 0.2f).setOnComplete(() =>
                                {
                                    LeanTween.scale(fried, Vector3.one, 0.2f);
                                });
                            }
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    else if (GameSetting.ChickenMachineUp == 3)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<DragOrderFood6>().idFood = 14;
                            }
                        }
                        Manage.StateMachine["Machine"] = 0;
                    }
                    // The machine sprite is restored and the cooking sound stops once output is
                    // placed.
                    img.sprite = FoodManager6.instance._machine0;
                    isDone = true;
                    audio.Pause();
                }
            }
            else if (_foodOption == FoodOption.Coke)
            {
                if (_timeCook >= _timeNum && !isDone)//Coke
                {
                    transform.GetComponentInParent<DragOrderFood6>().idFood = 13;
                    _timeCook = 0;
                    gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    img.sprite = FoodManager6.instance._soda;
                    isDone = true;
                }
            }
            else if (_timeCook >= _timeNum && !isDone)
            {
                // During the TutorialRes6 tutorial the elapsed time is kept rather than reset.
                if (!TutorialRes6.isTutorial)
                {
                    _timeCook = 0;
                }
                if (GameConstan.fastCooking) fastCook.SetActive(false);
                // Set to 7 seconds before branching; the burn countdown below replaces it with
                // Time_Burn_Item.
                _timeNum = 7;
                if (_foodOption == FoodOption.Sucsage)//Sucsage
                {
                    // SucsageComplete set means this is the second expiry, so the item burns.
                    if (ClickButton.SucsageComplete)
                    {
                        // In the tutorial, or when not playing, the clock is only hidden and
                        // nothing burns.
                        if (TutorialRes6.isTutorial)
                        {
                            gameObject.SetActive(false);
                            return;
                        }
                        if (GameSetting._gameState != GameSetting.GameState.Playing)
                        {
                            gameObject.SetActive(false);
                            return;
                        }

                        // idFood -1 marks the item burnt. The cooking smoke under PizzaCook is
                        // replaced by a burnSmoke instance with a looping burn sound.
                        transform.parent.GetComponent<DragOrderFood6>().idFood = -1;
                        img.sprite = FoodManager6.instance._pizzaBurn;
                        mozarella.sprite = listItemBurn[0];
                        peppers.sprite = listItemBurn[1];
                        mushroom.sprite = listItemBurn[2];
                        sauce.sprite = listItemBurn[3];
                        pepperoni.sprite = listItemBurn[4];
                        Destroy(ClickButton.transform.Find("PizzaCook/cookingSmoke(Clone)").gameObject);
                        GameObject go = Instantiate(Resources.Load("burnSmoke") as GameObject);
                        go.transform.SetParent(ClickButton.transform.Find("PizzaCook"));
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                        SoundManager.PlayLoopSound(go, "Music/hotdog_burn");
                        GameSetting.hasBurn = true;
                        ClickButton.burn = true;
                        ClickButton.SucsageComplete = false;
                        gameObject.SetActive(false);
                        isDone = true;
                        // Burning loses a no-burn level unless TutorialBurn is running, and always
                        // loses an endless level with the NoBurn error type.
                        if (GameSetting.LevelNoBurn() && !TutorialBurn.isTutorial)
                        {
                            GameSetting.numTypeError = 1;
                            TopBar.instance.CallGameLost();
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
                        // First expiry: the item takes its id from PizzaCook.SetIdFood and gets
                        // the done sprites.
                        transform.parent.GetComponent<DragOrderFood6>().idFood = img.transform.parent.GetComponent<PizzaCook>().SetIdFood();
                        img.sprite = FoodManager6.instance._pizzaDone;
                        mozarella.sprite = listItemBurn[5];
                        // With notFire the clock simply hides. Otherwise it restarts with the
                        // clock2 sprites as the burn countdown, from zero fill and with the done
                        // sound re-armed.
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
                            isSound_done = false;
                        }
                        // Makes the next expiry take the burn path above.
                        ClickButton.SucsageComplete = true;
                        if (TutorialRes6.isTutorial)
                        {
                            GameSetting.ActiveSauce = false;
                            TutorialRes6.instance.SetStep(4);
                        }
                    }
                }
            }
            else if (GameConstan.notFire && !isDone && _foodOption == FoodOption.Meat && ClickButton.MeatCompletel)
            {
                gameObject.SetActive(false);
            }
            else if (GameConstan.notFire && !isDone && _foodOption == FoodOption.Sucsage && ClickButton.SucsageComplete)
            {
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Shortens the current duration and switches to the clock3 sprites. Before completion Sucsage
    /// is halved twice, so 8 becomes 2; Coke and Machine are halved, so 6 becomes 3; Meat is
    /// unchanged. _timeCook is not reset, so if elapsed time already exceeds the new duration,
    /// Update completes on its next frame.
    /// </summary>
    public void UsedBoostFastCook()
    {
        switch (_foodOption)
        {
            case FoodOption.Meat:

                break;
            case FoodOption.Sucsage:
                if (!ClickButton.SucsageComplete)
                {
                    _timeNum = _timeNum / 2;
                    _timeNum = _timeNum / 2;
                    imgClock.sprite = UIGamePlay.instance.clock3;
                    imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                    imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                }
                break;
            case FoodOption.Coke:
                _timeNum = _timeNum / 2;
                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                break;
            case FoodOption.Machine:
                _timeNum = _timeNum / 2;
                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;
                break;
            default:
                break;
        }
    }
}
