/*
 * Drives one pan's or glass's countdown clock each frame while the level is playing, filling the
 * clock image over _timeNum seconds. Waffle and Cookie run two phases, and their state lives on
 * the parent DragButton9 (MeatCompletel for Waffle, SucsageComplete for Cookie). The first expiry
 * finds that flag false and calls Done, which sets it and restarts the clock with the burn time;
 * the second expiry finds it true and calls Burn. Coke takes a single phase. Re-enabling the
 * object restarts the clock from zero through OnEnable.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ice-cream kitchen's cooking clock. Waffle (round pan) and Cookie (square pan) cook and then
/// count down to burning; Coke (a float glass of the drink machine) finishes after one phase and
/// makes the glass ready as id 7.
/// </summary>
public class TimeCooking9 : MonoBehaviour
{
    public bool isDone;

    /// <summary>
    /// Seconds elapsed in the current phase; compared against _timeNum and reset to zero when a
    /// phase ends.
    /// </summary>
    private float _timeCook;

    /// <summary>
    /// Length in seconds of the current phase; Done replaces it with the burn time, so the second
    /// expiry times the burn countdown.
    /// </summary>
    public float _timeNum;

    public Image imgClock;

    public Image imgClockEmpty;

    public Image imgClockFull;

    [SerializeField]
    private GameObject fastCook;

    public AudioSource audio;

    public AudioClip sound_done;

    public AudioClip sound_cooking;

    private GameObject ClockParent;

    public enum FoodOption
    {
        Waffle,
        Cookie,
        Coke
    }

    public SkeletonGraphic imgFoodSpine;

    private float Time_Burn_Item;

    /// <summary>
    /// True during the burn countdown; only then does the clock turn red and pulse past three
    /// quarters.
    /// </summary>
    private bool isComplete;

    public FoodOption _foodOption;

    /// <summary>
    /// Guards the pulse: false while the grow-and-shrink sequence runs, so a new sequence does not
    /// start every frame.
    /// </summary>
    private bool completeScale = true;

    protected DragButton9 _clickButton;

    protected DragButton9 ClickButton
    {
        get
        {
            // Looked up once on first use, from this object or its parents.
            if (_clickButton == null)
            {
                _clickButton = base.transform.GetComponentInParent<DragButton9>();
            }
            return _clickButton;
        }
    }

    private void OnEnable()
    {
        isDone = false;
        _timeCook = 0f;
        imgClockFull.fillAmount = 0f;
        if (UIGamePlay.instance)
        {
            if (GameConstan.fastCooking)
            {
                imgClock.sprite = UIGamePlay.instance.clock3;
                imgClockEmpty.sprite = UIGamePlay.instance.clock3_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock3_full;
            }
            else
            {
                imgClock.sprite = UIGamePlay.instance.clock1;
                imgClockEmpty.sprite = UIGamePlay.instance.clock1_empty;
                imgClockFull.sprite = UIGamePlay.instance.clock1_full;
            }
        }
        audio.clip = sound_cooking;
        audio.loop = true;
        audio.volume = _foodOption == FoodOption.Coke ? SettingSoundMusic.volumSoundMax : SettingSoundMusic.volumSound;
        audio.Play();
        Time_Burn_Item = GameConstan.TimeBurnItem;
        isComplete = false;
    }

    private void Start()
    {
        // A drink clock starts hidden and done: the float glass begins ready to serve as id 7.
        if (_foodOption == FoodOption.Coke)
        {
            base.transform.GetComponentInParent<DragOrderFood9>().idFood = 7;
            base.gameObject.SetActive(false);
            isDone = true;
        }
    }

    private void Update()
    {
        // While not playing, or during either of these tutorials, the timer and fill stand still
        // and the looping sound pauses.
        if (GameSetting._gameState != GameSetting.GameState.isPlaying || TutorialNoel.isTutorial || TutorialVipEndless.isTutorial)
        {
            audio.Pause();
            return;
        }
        audio.UnPause();
        _timeCook += Time.deltaTime;
        if (imgClockFull.fillAmount < 0.75f)
        {
            imgClockFull.color = Color.white;
        }
        // Adds deltaTime/_timeNum each frame so the fill reaches 1 after _timeNum seconds; e.g.
        // with _timeNum 4 it grows 0.25 a second and passes 0.75 at 3 s.
        imgClockFull.fillAmount += 1f / _timeNum * Time.deltaTime;
        if (imgClockFull.fillAmount >= 0.75f && isComplete && imgClockFull.fillAmount < 1)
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
        if (_timeCook < _timeNum || isDone)
        {
            return;
        }
        // Restarting from zero lets the burn phase count its time from the moment cooking ends.
        _timeCook = 0f;
        if (_foodOption == FoodOption.Coke)
        {
            base.transform.GetComponentInParent<DragOrderFood9>().idFood = 7;
            base.gameObject.SetActive(false);
            SoundManager.instance.Sound_dinkDone();
            isDone = true;
            return;
        }
        if (GameConstan.fastCooking)
        {
            fastCook.SetActive(false);
        }
        if (IsComplete())
        {
            Burn();
        }
        else
        {
            Done();
        }
    }

    private bool IsComplete()
    {
        return _foodOption == FoodOption.Waffle ? ClickButton.MeatCompletel : ClickButton.SucsageComplete;
    }

    private void SetComplete(bool value)
    {
        if (_foodOption == FoodOption.Waffle)
        {
            ClickButton.MeatCompletel = value;
        }
        else
        {
            ClickButton.SucsageComplete = value;
        }
    }

    /// <summary>The look of the food at this stage ("done" or "burn").</summary>
    private void SetSpine(string stage)
    {
        if (_foodOption == FoodOption.Waffle)
        {
            imgFoodSpine.startingAnimation = stage == "done" ? "Open_1" : "Burn_1";
        }
        else
        {
            // A Cookie's animation name is built from the current cookie type, e.g. CookieUp 2
            // with stage "done" gives "C2-done".
            imgFoodSpine.startingAnimation = "C" + CreamData.CookieUp + "-" + stage;
        }
        imgFoodSpine.startingLoop = true;
        // Initialize(true) rebuilds the skeleton so the new starting animation shows at once.
        imgFoodSpine.Initialize(true);
    }

    private void Done()
    {
        SetSpine("done");
        SoundManager.instance.Sound_Meat_Done();
        // With the no-fire boost or in the ice-cream tutorial the food cannot burn, so the clock
        // just hides; the flag is still set below so the food counts as cooked.
        if (GameConstan.notFire || TutorialRes9.isTutorial)
        {
            base.gameObject.SetActive(false);
        }
        else
        {
            // Otherwise the clock swaps to the burn sprites and refills from empty over the burn
            // time; isDone stays false so Update keeps counting toward Burn.
            _timeNum = Time_Burn_Item;
            isComplete = true;
            imgClock.sprite = UIGamePlay.instance.clock2;
            imgClockEmpty.sprite = UIGamePlay.instance.clock2_empty;
            imgClockFull.sprite = UIGamePlay.instance.clock2_full;
            imgClockFull.fillAmount = 0f;
        }
        SetComplete(true);
    }

    private void Burn()
    {
        SetSpine("burn");
        GameSetting.hasBurn = true;
        ClickButton.burn = true;
        // Clearing the flag marks the pan's food as no longer cooked.
        SetComplete(false);
        base.gameObject.SetActive(false);
        isDone = true;
        // On a no-burn level, outside the burn tutorial, burning loses the level with error type
        // 1.
        if (GameSetting.LevelNoBurn() && !TutorialBurn.isTutorial)
        {
            GameSetting.numTypeError = 1;
            TopBar.instance.CallGameLost();
        }
        AchievementControl.isBurn = true;
        // In endless mode any burn ends the run, recorded as NoBurn.
        if (GameSetting.isEndlessLv)
        {
            GameSetting.typeError = GameSetting.TypeError.NoBurn;
            TopBar.instance.CallGameLostEndless();
        }
        SupportTracking.item_fire++;
    }
}
