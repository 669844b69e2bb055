/*
 * Runs one restaurant customer from arrival to exit. OnEnable resets the per-visit state and may
 * start the patience clock part-way. Update walks the customer to _target, opens an order through
 * whichever food-manager singleton exists, then advances elapsed time through idle, sad and angry
 * stages. When time runs out or the order is done, Update hides the banner, schedules DestroyCus
 * after 6 seconds and walks the customer off to the right. Serving goes through OrderSussuce (one
 * dish) or CompleteOder (the whole order); OrderDone sets the bonus and, 0.7 s later, CheckDone
 * raises isOrderDone, which Update reads. Shared static state is instance, hungry,
 * lastRandomNumber and the GameSetting counters.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// One instance per customer object. Non-VIP customers are disabled and re-enabled rather than
/// destroyed, so every per-visit field must be restored in ResetPlayer or OnEnable.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it points at the most recently enabled customer, not at a unique
    /// one.
    /// </summary>
    public static PlayerController instance = null;
    public GameObject BonusGemDecorate;
    public SkeletonAnimation animationSpine;

    /// <summary>
    /// Spine animation names passed to SetAnimation; each must name an animation in the skeleton's
    /// data.
    /// </summary>
    private const string angry_Anim = "angry";
    private const string sad_Anim = "sad";
    private const string happy_Anim = "happy1.5s";
    private const string happy_Anim2 = "happy-new";

    private const string anim_walk = "walk";
    private const string anim_idle = "idle";
    private const string anim_walk_angry = "walk-angry";
    private bool checkHappy;
    /// <summary>
    /// Length of the happy animation, read from the Spine track; used as the Invoke delay for
    /// SetStateAnim.
    /// </summary>
    private float timehappy;
    /// <summary>
    /// 1 while the happy animation plays and 2 once SetStateAnim has run. Update sets idle only
    /// when this is 0 or 2, so it never cuts the happy animation short, and a served customer walks
    /// off only at 2.
    /// </summary>
    private int stateAnim;
    /// <summary>
    /// Last name handed to SetAnimation; a repeat request for the same name is skipped.
    /// </summary>
    private string currentAnim = string.Empty;

    /// <summary>
    /// Seat the customer walks to. Its ListOrder.checkCus marks the seat taken, and its Coins
    /// object plays the payout.
    /// </summary>
    public Transform _target;
    public GameObject _OrderBanner;
    public bool isHeart;
    /// <summary>
    /// Compared with GameManage.indexMana in DestroyCus to decide whether the manager background is
    /// hidden.
    /// </summary>
    public int indexCustomer;
    /// <summary>
    /// Payout multiplier written into CoinsEffect.bonus: 3, 2 or 1 from OrderDone, doubled for
    /// isNoel. When the guard in OrderDone fails, it keeps its earlier value.
    /// </summary>
    private int bonus;
    /// <summary>
    /// Makes the approach request the walk animation once instead of every frame.
    /// </summary>
    private bool isMoveAnimation;

    public CountTimeOrder _countTimeOrder;
    private MeshRenderer _meshSpine;
    /// <summary>
    /// Guards the single removal from GameManage._List_Player while the customer leaves.
    /// </summary>
    private bool isRemoveCharacter;
    /// <summary>
    /// Makes RandomGemDecorate roll once per served customer.
    /// </summary>
    private bool isCheckDecorate;
    /// <summary>
    /// Total patience in seconds, taken from GameSetting.TIME_CUS; every mood threshold is a
    /// fraction of it.
    /// </summary>
    private int TimeCus;

    protected GameManage _manage;

    /// <summary>
    /// Looked up by the "GameController" tag on first use and cached after that.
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
    /// Three food-id slots filled by the CreateOrder* call in ShowOrder; 0 marks an empty slot.
    /// ResetPlayer writes indices 0 to 2, so the array needs at least three entries.
    /// </summary>
    public int[] idFood;
    /// <summary>
    /// Set once the order banner is open; from then on Update runs the patience timer.
    /// </summary>
    public bool isOrder = false;
    /// <summary>
    /// Raised by CheckDone 0.7 s after OrderDone, not at the moment of serving.
    /// </summary>
    public bool isOrderDone = false;
    /// <summary>
    /// 1-based; the ShowOrderN methods index List_Food_Order with Food_ID - 1.
    /// </summary>
    public int Food_ID;
    /// <summary>
    /// Elapsed waiting seconds, growing by deltaTime. Each stage compares it against a fraction of
    /// TimeCus.
    /// </summary>
    public float _timeLeft = 0;
    /// <summary>
    /// Elapsed time captured by CompleteOder just before it zeroes _timeLeft; OrderDone grades the
    /// bonus from it.
    /// </summary>
    public float timeCout = 0;
    /// <summary>
    /// True once the customer is leaving. It stops both the approach and the timer, and it switches
    /// Update to the exit movement.
    /// </summary>
    public bool hideOrderBanner = false;
    public Transform MenuOrder;
    public GameObject objInitFood;
    /// <summary>
    /// Static, so one timed-out customer sets it for all of them. Each customer's ResetPlayer
    /// clears it again.
    /// </summary>
    static public bool hungry;

    [SerializeField] AudioSource characterSound;
    [SerializeField] AudioClip sound_Happy;
    [SerializeField] AudioClip sound_angry;
    [SerializeField] AudioClip sound_showOrder;
    /// <summary>
    /// isSound_angry and isSadCounted make the angry sound, the angry count and the sad count
    /// happen once per visit.
    /// </summary>
    private bool isSound_hello, isSound_angry, isSadCounted;

    /// <summary>
    /// Runs on every reuse because DestroyCus only disables non-VIP customers.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        // Must come first: it sets TimeCus and zeroes _timeLeft, and the prefill below builds on
        // both.
        ResetPlayer();
        _countTimeOrder = this._OrderBanner.GetComponent<CountTimeOrder>();
        _meshSpine = animationSpine.gameObject.GetComponent<MeshRenderer>();

        if (GameSetting.LevelCoin() == false)
        {
            float oldTotal = TimeCus;
            // Starts the clock part-way through. With TimeCus 30 and PercentTimeBar 40, _timeLeft
            // starts at 30 × 0.6 = 18 s, which is past the sad mark (13.5) and short of the angry
            // mark (24).
            _timeLeft = oldTotal * ((100f - GameSetting.PercentTimeBar) / 100f);
            if (TutorialBoostGamePlay.isTutorial && GameSetting.Num_Levels == 15)
            {
                // On the level-15 boost tutorial the clock starts at the angry threshold: with
                // TimeCus 30 it starts at 24 s.
                _timeLeft = oldTotal * 0.8f;
            }
            // At 30 or below, the bar sprite is left unchanged.
            if (GameSetting.PercentTimeBar > 50)
            {
                _countTimeOrder.img.sprite = _countTimeOrder.barHappy;

            }
            else if (GameSetting.PercentTimeBar > 30)
            {
                _countTimeOrder.img.sprite = _countTimeOrder.barSad;
            }
        }

        // ResetPlayer has just cleared usedBoostTime, so the boost flag must be re-read here. It
        // freezes the timer in Update and shows spineHappyhour when the order opens.
        if (BoostStopTime.isUsed) usedBoostTime = true;
    }
    /// <summary>
    /// On these tutorial levels the customer is placed at a fixed local position and its order
    /// opens at once instead of after walking.
    /// </summary>
    private void Start()
    {
        if (FoodManage.instance)
        {
            if ((GameSetting.Num_Levels == 2 && TutorialController.HasTutorial("TutorialTimeBar"))
                || (GameSetting.Num_Levels == 3 && TutorialController.HasTutorial("TutorialCombo"))
                || (GameSetting.Num_Levels == 8 && TutorialController.HasTutorial("TutorialUseCake")))
            {
                transform.localPosition = new Vector3(417f, 126, 1);
                if (animationSpine != null)
                {
                    _meshSpine.sortingOrder = 1;
                }

                // Same steps as the arrival branch in Update: take the seat, reset the bar, build
                // the order, then open the banner.
                this._target.GetComponent<ListOrder>().checkCus = true;
                _countTimeOrder.SetStateOrder();
                ShowOrder();
                isOrder = true;
                _OrderBanner.SetActive(true);
                _countTimeOrder._TimeWait = TimeCus;

            }

            if (GameSetting.Num_Levels == 8 && TutorialController.HasTutorial("TutorialUseCake"))
            {
                // Overrides the OnEnable prefill so this tutorial customer begins at the angry
                // threshold.
                _timeLeft = TimeCus * 0.8f;
            }
        }
    }

    /// <summary>
    /// Clears everything Update uses to track one visit. Called from OnEnable before the timer
    /// prefill.
    /// </summary>
    private void ResetPlayer()
    {
        isRemoveCharacter = false;
        isOrder = false;
        isOrderDone = false;
        isMoveAnimation = false;
        hideOrderBanner = false;
        _OrderBanner.SetActive(false);
        hungry = false;
        isPlaySoundOrder = false;
        isSound_angry = false;
        isSadCounted = false;
        usedBoostTime = false;
        // The banner may carry another sprite from the previous visit, so it is set back to
        // imgNormal.
        _OrderBanner.GetComponent<Image>().sprite = imgNormal;
        BonusGemDecorate.SetActive(false);
        isCheckDecorate = false;
        TimeCus = GameSetting.TIME_CUS;
        // On heart goals every served customer leaves a heart (OrderDone counts it).
        isHeart = GameSetting.LevelHeart();
        _timeLeft = 0f;
        idFood[0] = 0;
        idFood[1] = 0;
        idFood[2] = 0;
        // CompleteOder retags the customer "PlayerDone"; a reused customer must start as
        // "PlayerDone" no longer.
        gameObject.tag = "Player";
    }
    /// <summary>
    /// Static, so the no-repeat rule holds across all customers. generateRandomNumber draws from
    /// Random.Range with an exclusive max and draws again whenever the result equals the previous
    /// one. ShowOrder calls it with (1, NUM_FOOD + 1) to get 1..NUM_FOOD, so two orders in a row
    /// never ask for the same food.
    /// </summary>
    private static int lastRandomNumber;
    //Tao random Number ko trung
    static public int generateRandomNumber(int min, int max)
    {
        // Generate a random number
        int randomNumber = UnityEngine.Random.Range(min, max);

        // Check if it's the same as the last random number
        if (randomNumber == lastRandomNumber)
        {
            // Recursively generate a new random number if it's the same
            return generateRandomNumber(min, max);
        }

        // Update the last random number
        lastRandomNumber = randomNumber;

        return randomNumber;
    }

    /// <summary>
    /// Makes the order sound play once per visit.
    /// </summary>
    private bool isPlaySoundOrder;
    /// <summary>
    /// isNoel doubles the bonus and is passed to the price. An angry isVipEndless customer pushes
    /// the others toward anger, and that customer is destroyed instead of disabled.
    /// </summary>
    public bool isNoel, isVipEndless;
    public bool usedBoostTime;
    public GameObject spineHappyhour;
    public Sprite imgNormal, imgHappyhour;
    /// <summary>
    /// Each frame: pause or resume sound, then approach, open the order, run the patience stages,
    /// and finally move the customer off screen while leaving.
    /// </summary>
    void Update()
    {
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover)
        {
            characterSound.Pause();
        }
        else
        {
            characterSound.UnPause();
        }
        // On these tutorial levels Update neither moves the customer nor opens an order; Start
        // handles that instead.
        if ((GameSetting.Num_Levels == 3 && TutorialController.HasTutorial("TutorialCombo")) || (GameSetting.Num_Levels == 8 && TutorialBoostGamePlay.HasTutorial("TutorialUseCake")))
        {

        }
        else if (Vector3.Distance(transform.position, this._target.position) > 0.05f && hideOrderBanner == false)
        {
            bool placedByTutorial = false;
            //set animation for spine
            if (TutorialBoostGamePlay.isTutorial)
            {
                // Tutorial steps 3 and 6 snap the customer onto its seat, sad for step 3 and angry
                // for step 6. The distance is then zero, so the next frame opens the order.
                if (TutorialBoostGamePlay.CurrentStep == 3 || TutorialBoostGamePlay.CurrentStep == 6)
                {
                    this.transform.position = this._target.position;
                    if (TutorialBoostGamePlay.CurrentStep == 3)
                        {
                        if (animationSpine != null)
                        {                            
                            SetAnimation(sad_Anim, true);
                        }
                    }
                    else
                    {
                        if (animationSpine != null)
                        {
                            SetAnimation(angry_Anim, true);
                        }
                    }
                    placedByTutorial = true;
                }
            }
            
            if (!placedByTutorial && !isMoveAnimation)
            {
                if (animationSpine != null)
                {
                    SetAnimation(anim_walk, true);
                }
                isMoveAnimation = true;
            }
            // MoveTowards never overshoots, so once the customer is within 0.05 units the arrival
            // branch takes over.
            this.transform.position = Vector3.MoveTowards(this.transform.position, this._target.position, GameConstan.speedCus * Time.deltaTime);
        }
        else if (isOrder == false || (GameSetting.Num_Levels == 3 && TutorialController.HasTutorial("TutorialCombo")))
        {
            // The arrival branch. Setting isOrder makes it run once per visit.
            if (animationSpine != null)
            {
                _meshSpine.sortingOrder = 1;
            }
            // Marks the seat taken before the order is built.
            this._target.GetComponent<ListOrder>().checkCus = true;
            _countTimeOrder.SetStateOrder();
            ShowOrder();
            isOrder = true;
            _OrderBanner.SetActive(true);
            if (usedBoostTime) spineHappyhour.SetActive(true);
            // Hands the banner's countdown the full patience so it can draw the bar.
            this._countTimeOrder._TimeWait = TimeCus;
            if (isNoel) CallTutorialNoel();
            else if (isVipEndless) CallTutorialVipEndless();
            if (TutorialBoostGamePlay.isTutorial && GameSetting.Num_Levels == 15)
            {
                _countTimeOrder.SetStateOrderAngry();
            }
        }
        // Patience stages, which run only after the order has opened.
        if (isOrder)
        {
            if (!isPlaySoundOrder)
            {
                characterSound.clip = sound_showOrder;
                characterSound.volume = SettingSoundMusic.volumSound;
                characterSound.Play();
                characterSound.loop = false;
                isPlaySoundOrder = true;
            }
            if (hideOrderBanner == false)
            {
                // The clock stays frozen during tutorials and while the stop-time boost is active.
                if (GameSetting.isTutorial() == false && !usedBoostTime)
                {
                    _timeLeft += Time.deltaTime;
                }

                // Thresholds with TimeCus 30: idle below 13.5 s, sad from 13.5 to 15.6, angry from
                // 24 to 25.5, leave at 30. Between 52% and 80% no branch fires, so the last
                // animation keeps playing.
                if (_timeLeft < TimeCus * 0.45f)
                {
                    if (stateAnim == 0 || stateAnim == 2)
                    {
                        if (animationSpine != null)
                        {
                            SetAnimation(anim_idle, true);
                        }
                    }
                }
                else if (_timeLeft >= TimeCus * 0.45f && _timeLeft <= TimeCus * 0.52f)
                {
                    _countTimeOrder.SetStateOrderSad();
                    if (animationSpine != null)
                    {
                        SetAnimation(sad_Anim, true);
                        // Counted only when a Spine animation exists, and only once per visit.
                        if (!isSadCounted)
                        {
                            isSadCounted = true;
                            SupportTracking.cus_Sad++;
                        }
                    }
                }
                else if (_timeLeft >= TimeCus * 0.8f && isOrderDone == false && _timeLeft < TimeCus * 0.85)
                {
                    _countTimeOrder.SetStateOrderAngry();
                    if (animationSpine != null)
                    {
                        SetAnimation(angry_Anim, true);
                    }

                    // The angry sound, the VIP spill-over and the angry count all sit behind this
                    // once-per-visit flag.
                    if (!isSound_angry)
                    {
                        characterSound.clip = sound_angry;
                        isSound_angry = true;
                        characterSound.loop = false;
                        characterSound.volume = SettingSoundMusic.volumSound;
                        characterSound.Play();

                        // An angry VIP customer moves every ordering non-VIP customer below the
                        // angry mark up to exactly 80% of that customer's own TimeCus, and sets
                        // the bar fill to 0.2.
                        if (isVipEndless)
                        {
                            var allPlayer = GameManage.instance.GetPlayer();
                            for (int i = 0; i < allPlayer.Length; i++)
                            {
                                if (allPlayer[i].isVipEndless == false && allPlayer[i].isOrder && allPlayer[i]._timeLeft < TimeCus * 0.8f)
                                {
                                    allPlayer[i]._timeLeft = allPlayer[i].TimeCus * 0.8f;
                                    allPlayer[i]._countTimeOrder.img.fillAmount = 0.2f;
                                }
                            }
                        }
                        SupportTracking.cus_Angry++;
                    }
                }

                // Exit condition. It covers a timeout and a served order alike.
                if (_timeLeft >= TimeCus || isOrderDone == true)
                {
                    // Timeout path.
                    if (isOrderDone == false)
                    {
                        if (TutorialController.isTutorial || TutorialRestaurant1.isTutorial || TutorialRes6.isTutorial || TutorialRes7.isTutorial)
                        {
                            // During these tutorials a timed-out customer stays seated; the check
                            // repeats every frame.
                            return;
                        }

                        if (GameSetting._gameState == GameSetting.GameState.isGameover)
                        {
                            return;
                        }

                        // The loss checks below read this flag through GameSetting.
                        hungry = true;
                        _countTimeOrder.SetStateOrderAngry();
                        if (animationSpine != null)
                        {
                            SetAnimation(angry_Anim, true);
                        }

                        // In endless mode a customer who leaves hungry ends the run.
                        if (GameSetting.isEndlessLv == true)
                        {
                            SupportTracking.cus_out_hungry++;
                            GameSetting.typeError = GameSetting.TypeError.NoCusLeave;
                            TopBar.instance.CallGameLostEndless();
                        }

                        // On levels that forbid a customer leaving, timing out loses the level
                        // unless the customer tutorial is running.
                        if (GameSetting.LevelNoCusMove())
                        {
                            GameSetting.numTypeError = 3;
                            if (TutorialCustomer.isTutorial == false)
                            {
                                TopBar.instance.CallGameLost();
                            }
                        }
                        if (animationSpine != null)
                        {
                            SetAnimation(anim_walk, true);
                        }
                        _OrderBanner.SetActive(false);
                        spineHappyhour.SetActive(false);
                        //Khi khach bo qua
                        if (idFood[0] == 0 && idFood[1] == 0 && idFood[2] == 0)
                        {
                            // Reached only if every slot is already empty when time runs out. On
                            // non-coin levels the customer still counts and pays 10 coins.
                            if (!GameSetting.LevelCoin())
                            {
                                this._target.GetComponent<ListOrder>().Coins.SetActive(true);
                                GameSetting.Current_Cus += 1;
                                GameSetting.Current_Coins += 10;
                                TopBar.instance.updateProgressCoin();
                                // With no win or lose screen and _CusBuyTime inactive, the bonus
                                // is the base 1 (2 for Noel); otherwise the earlier value stays.
                                if (GameLost.intance == null && GameWin.intance == null && GameManage.instance._CusBuyTime.active == false)
                                {
                                    bonus = 1;
                                    if (isNoel)
                                        bonus = bonus * 2;
                                }
                                this._target.GetComponent<ListOrder>().Coins.GetComponent<CoinsEffect>().bonus = bonus;
                            }
                        }

                        if (GameSetting.isEndlessLv == false) SupportTracking.cus_out_hungry++;
                    }

                    //Remove Order
                    for (int i = 0; i < 3; i++)
                    {
                        idFood[i] = 0;
                    }
                    // Makes this block run once; from the next frame only the leaving block below
                    // runs.
                    this.hideOrderBanner = true;

                    // Disables or destroys the customer after 6 seconds, once it has had time to
                    // walk away.
                    Invoke("DestroyCus", 6f);

                    // Served path. On coin levels the coins come from the order price in
                    // CompleteOder, so the flat 10 is skipped there.
                    if (isOrderDone == true)
                    {
                        this._target.GetComponent<ListOrder>().Coins.SetActive(true);
                        GameSetting.Current_Cus += 1;

                        if (!GameSetting.LevelCoin())
                        {
                            GameSetting.Current_Coins += 10;
                            TopBar.instance.updateProgressCoin();
                        }

                        this._target.GetComponent<ListOrder>().Coins.GetComponent<CoinsEffect>().bonus = bonus;

                        // Shows the tutorial hand at step 5 once the first customer is served.
                        if (TutorialController.isTutorial && TutorialController.CurrentStep == 5)
                        {
                            TutorialController.instance.handB5.SetActive(true);
                        }
                    }
                    else
                    {
                        // Only a customer who timed out frees the seat here.
                        this._target.GetComponent<ListOrder>().checkCus = false;
                    }

                    //Cac Khach ngap di
                    GameManage.num_customer++;
                    // Moves the customer to the first sibling position under its parent.
                    transform.SetSiblingIndex(0);
                }
            }

            //Khi xét qua xong
            if (hideOrderBanner == true)
            {

                // Leaving block. A served customer waits until stateAnim reaches 2, which means
                // the happy animation has finished, before walking right.
                if (isOrderDone == true)
                {
                    if (!isCheckDecorate) RandomGemDecorate();

                    if (stateAnim == 2 && animationSpine != null)
                    {
                        SetAnimation(anim_walk, true);
                        _OrderBanner.SetActive(false);
                        spineHappyhour.SetActive(false);
                        _meshSpine.sortingOrder = 0;
                        transform.Translate(Vector3.right * GameConstan.speedCus * Time.deltaTime);
                    }
                }
                else if (isOrderDone == false)
                {
                    // An unserved customer walks off at once. The angry walk is used unless the
                    // win screen is showing.
                    if (animationSpine != null)
                    {
                        if (!TutorialCustomer.isTutorial)
                        {
                            CallTutorialCustomer();
                        }

                        if (Manage._gameWin.activeSelf)
                        {
                            SetAnimation(anim_walk, true);
                        }
                        else
                        {
                            SetAnimation(anim_walk_angry, true);
                        }

                        _meshSpine.sortingOrder = 0;
                        transform.Translate(Vector3.right * GameConstan.speedCus * Time.deltaTime);
                    }
                }
                // Without a Spine animation the customer walks off whether served or not.
                if (animationSpine == null)
                {
                    transform.Translate(Vector3.right * GameConstan.speedCus * Time.deltaTime);
                }
                // The customer is removed from the manager's active list exactly once.
                if (isRemoveCharacter == false)
                {
                    isRemoveCharacter = true;
                    GameManage.instance._List_Player.Remove(this);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            // Pressing R resets the order bar to its normal state.
            _countTimeOrder.SetStateOrder();
        }

        //Kiem tra
        if (GameManage.instance._gameLose.activeInHierarchy)
        {
            // Runs every frame while the lose panel is active, for every customer.
            DestroyCus();
        }

    }

    /// <summary>
    /// Invoked 6 s after the customer starts leaving. A served customer adds daily-task score; in a
    /// live game, the customer whose index matches GameManage.indexMana also hides the manager
    /// background.
    /// </summary>
    private void DestroyCus()
    {
        if (isOrderDone == true)
        {
            DailyTaskControl.OnAddScoreServeCustomer();

            if (GameSetting.liveGame
                && indexCustomer == GameManage.indexMana)
            {
                Manage.Background.SetActive(false);
            }
        }

        // Removes the fifth child when MenuOrder holds exactly five.
        if (MenuOrder.childCount == 5)
        {
            Destroy(MenuOrder.GetChild(4).gameObject);
        }
        // A regular customer is disabled so OnEnable can reuse it; a VIP customer is destroyed.
        if (isVipEndless == false) gameObject.SetActive(false);
        else Destroy(gameObject);
    }
    /// <summary>
    /// Forces the customer out without serving. isOrder is set so the arrival branch cannot reopen
    /// an order. hideOrderBanner sends Update straight to the unserved leaving path, and the seat
    /// is freed.
    /// </summary>
    public void RemoveCharacter()//Loai bo khach ngoai tien ich
    {
        _timeLeft = 0;
        _OrderBanner.SetActive(false);
        spineHappyhour.SetActive(false);
        this.hideOrderBanner = true;
        Invoke("DestroyCus", 6f);

        GameManage.num_customer++;
        this._target.GetComponent<ListOrder>().checkCus = false;
        idFood[0] = 0;
        idFood[1] = 0;
        idFood[2] = 0;
        isOrder = true;
    }

    /// <summary>
    /// After 0.5 s, plays the happy animation once and sets stateAnim to 1, returning to 2 after
    /// the animation's length. It then ticks slot idFood on the order menu, resets the bar where
    /// allowed and plays the happy sound.
    /// </summary>
    IEnumerator CheckSussuce(int idFood, int idFoodEat)
    {
        yield return new WaitForSeconds(0.5f);
        if (animationSpine != null)
        {
            SetAnimation(happy_Anim, false);
            timehappy = animationSpine.state.GetCurrent(0).Animation.Duration;
            stateAnim = 1;
            SoundManager.instance.Sound_Order_Complete();
            Invoke("SetStateAnim", timehappy);
        }


        objInitFood.GetComponent<MenuOrder>().SetDone(idFood);
        // Outside endless mode the bar always resets. In endless mode, a non-VIP customer resets
        // it only if no ordering VIP customer has run out of time.
        if (GameSetting.isEndlessLv == false)
        {
            _countTimeOrder.SetStateOrder();
        }
        else if (isVipEndless == false)
        {
            var allPlayer = GameManage.instance.GetPlayer();
            for (int i = 0; i < allPlayer.Length; i++)
            {
                if (allPlayer[i].isVipEndless && allPlayer[i].isOrder && allPlayer[i]._timeLeft >= allPlayer[i].TimeCus)
                {
                    SupportEndless.hasVipEndless = true;
                }
            }

            if (SupportEndless.hasVipEndless == false)
            {
                _countTimeOrder.SetStateOrder();
            }
            else
            {
                // The static flag is used as a one-off result here, so it is cleared again after
                // the check.
                SupportEndless.hasVipEndless = false;
            }
        }

        characterSound.clip = sound_Happy;
        characterSound.loop = false;
        characterSound.volume = SettingSoundMusic.volumSound;
        characterSound.Play();
    }

    /// <summary>
    /// Serves a single dish. The coroutine handles the visuals, and the counters update at once.
    /// </summary>
    public void OrderSussuce(int idFood, int idFoodEat)
    {
        StartCoroutine(CheckSussuce(idFood, idFoodEat));
        if (isVipEndless == false)
        {
            // On coin levels each dish restarts a non-VIP customer's patience from zero.
            if (GameSetting.LevelCoin())
            {
                _timeLeft = 0f;
            }
        }
        SupportTracking.order_sever++;
        SupportTracking.CountIdFoodByType(ID_FOOD_TYPE.Serve, idFoodEat);
        // Dish goals count every dish served, as CompleteOder counts the slots it fills.
        if (GameSetting.LevelDish())
        {
            GameSetting.Current_Gems++;
            TopBar.instance.updateProgressGem();
        }
    }

    /// <summary>
    /// Restores full patience: the bar goes back to normal and elapsed time returns to zero.
    /// </summary>
    public void cupcakeEat()
    {
        _countTimeOrder.SetStateOrder();
        _timeLeft = 0;
        characterSound.clip = sound_Happy;
        characterSound.loop = false;
        characterSound.volume = SettingSoundMusic.volumSound;
        characterSound.Play();
    }

    #region Happy Or Cry
    /// <summary>
    /// Grades the bonus from timeCout. With TimeCus 30: a wait of 10 s gives 3, 20 s gives 2, and
    /// 25 s gives 1; Noel doubles these to 6, 4 or 2. Skipped while an end screen exists or
    /// _CusBuyTime is active.
    /// </summary>
    public void OrderDone()
    {
        if (GameLost.intance == null && GameWin.intance == null && GameManage.instance._CusBuyTime.active == false)
        {
            if (timeCout < TimeCus * 0.45f)
            {
                bonus = 3;

            }
            else if (timeCout < TimeCus * 0.8f)
            {
                bonus = 2;
            }
            else
            {
                bonus = 1;
            }
            if (isNoel)
                bonus = bonus * 2;
        }
        // Served by the kitchen or by CompleteOder, the customer's heart counts once.
        if (isHeart)
        {
            GameSetting.Current_Heart++;
            TopBar.instance.updateProgressHeart();
        }
        // The 0.7 s delay means Update sees the order as done only after CheckDone runs.
        Invoke("CheckDone", 0.7f);
    }

    [SerializeField] GameObject prefabExPress;
    /// <summary>
    /// Raises isOrderDone for Update's exit logic. It also spawns the completion effect at the
    /// customer's x and a fixed height of 230 under the same parent.
    /// </summary>
    void CheckDone()
    {

        this.isOrderDone = true;
        GameObject expressEffect = Instantiate(prefabExPress, Vector3.zero, Quaternion.identity);
        expressEffect.transform.parent = this.transform.parent;

        expressEffect.transform.localPosition = new Vector3(this.transform.localPosition.x, 230, 0);
        expressEffect.transform.localScale = Vector3.one;
        expressEffect.SetActive(true);
        SupportTracking.cus_serve++;
    }



    #endregion

    #region Order
    /// <summary>
    /// Picks Food_ID from the first restaurant whose isCall flag and manager are both present
    /// outside endless mode; otherwise it uses generateRandomNumber. Then CheckTutorial may
    /// override the choice. The banner is built by the first manager singleton found, in a separate
    /// order of checks.
    /// </summary>
    private void ShowOrder()
    {
        if (IndexFood.isCall == true && FoodManage.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderBurger.instance.randomFoodBurger();
        }
        else if (IndexFood8.isCall == true && FoodManager8.intance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderCake.instance.randomFoodCake();
        }
        else if (IndexFood4.isCall == true && FoodManage4.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderSushi.instance.randomFoodSushi();
        }
        else if (IndexFood2.isCall == true && FoodManage1.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderMexican.instance.randomFoodMexican();
        }
        else if (IndexFood1.isCall == true && FoodManager5.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderSeafood.instance.randomFoodSeafood();
        }
        else if (IndexFood6.isCall == true && FoodManager6.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderPizza.instance.randomFoodPizza();
        }
        else if (IndexFood7.isCall == true && FoodManager7.intance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderSubway.instance.randomFoodSubway();
        }
        else if (IndexFood3.isCall == true && FoodManage2.instance && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderDonut.instance.randomFoodDonut();
        }
        else if (FoodManager9.instance && IndexFood9.isCall == true && GameSetting.isEndlessLv == false)
        {
            Food_ID = ShowOrderCream.instance.randomFoodCream();
        }
        else
        {
            Food_ID = generateRandomNumber(1, GameSetting.NUM_FOOD + 1);
        }
        // Runs after the random pick so that scripted tutorial foods win.
        CheckTutorial();
        if (FoodManage.instance)
        {
            ShowOrder1();
        }
        else if (FoodManager8.intance)
        {
            ShowOrder8();
        }
        else if (FoodManage1.instance)
        {
            ShowOrder2();
        }
        else if (FoodManage4.instance)
        {
            ShowOrder4();
        }
        else if (FoodManage2.instance)
        {
            ShowOrder3();
        }
        else if (FoodManager5.instance)
        {
            ShowOrder5();
        }
        else if (FoodManager6.instance)
        {
            ShowOrder6();
        }
        else if (FoodManager7.intance)
        {
            ShowOrder7();
        }
        else if (FoodManager9.instance)
        {
            ShowOrder9();
        }

    }
    /// <summary>
    /// Food_ID 1 selects element 0. The order prefab is parented under MenuOrder at a
    /// per-restaurant x offset. The CreateOrder* call receives idFood and fills the slots that
    /// CompleteOder and the timeout path read later.
    /// </summary>
    void ShowOrder1()
    {
        objInitFood = Instantiate(FoodManage.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(-10, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderBurger.instance.CreateOrderBurger(objInitFood, Food_ID, this.MenuOrder, idFood);

        
    }
    void ShowOrder2()
    {
        objInitFood = Instantiate(FoodManage1.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(0, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderMexican.instance.CreateOrderMexican(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    void ShowOrder3()
    {
        objInitFood = Instantiate(FoodManage2.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(0, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderDonut.instance.CreateOrderDonut(objInitFood, Food_ID, this.MenuOrder, idFood);

    }
    void ShowOrder4()
    {
        objInitFood = Instantiate(FoodManage4.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(2, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderSushi.instance.CreateOrderSushi(objInitFood, Food_ID, this.MenuOrder, idFood);


    }
    void ShowOrder5()
    {
        objInitFood = Instantiate(FoodManager5.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(0, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderSeafood.instance.CreateOrderSeafood(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    void ShowOrder6()
    {
        objInitFood = Instantiate(FoodManager6.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderPizza.instance.CreateOrderPizza(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    void ShowOrder7()
    {
        objInitFood = Instantiate(FoodManager7.intance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(0, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderSubway.instance.CreateOrderSubway(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    void ShowOrder8()
    {
        objInitFood = Instantiate(FoodManager8.intance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(-5, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderCake.instance.CreateOrderCake(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    void ShowOrder9()
    {
        objInitFood = Instantiate(FoodManager9.instance.List_Food_Order[Food_ID - 1]) as GameObject;
        objInitFood.transform.SetParent(MenuOrder);
        objInitFood.transform.localPosition = new Vector3(0, 0, 0);
        objInitFood.transform.localScale = Vector3.one;
        ShowOrderCream.instance.CreateOrderCream(objInitFood, Food_ID, this.MenuOrder, idFood);
    }
    #endregion
    /// <summary>
    /// Skipping a repeated name keeps Update's per-frame calls from restarting a looping animation.
    /// A skipped call also ignores a different loop flag.
    /// </summary>
    private void SetAnimation(string name, bool loop)
    {
        if (name == currentAnim)
            return;
        // Without a skeleton, currentAnim stays unchanged.
        if (animationSpine == null)
            return;
       
        animationSpine.state.SetAnimation(0, name, loop);
        currentAnim = name;
    }

    /// <summary>
    /// Invoked after the happy animation's length; it lets idle resume and lets a served customer
    /// walk off.
    /// </summary>
    private void SetStateAnim()
    {
        stateAnim = 2;
    }

    /// <summary>
    /// Shown only while PlayerPrefs lacks the key and the burn tutorial is not running. Places a
    /// hand 20 units above the customer and a stretched overlay under the manager.
    /// </summary>
    void CallTutorialNoel()
    {
        if (!PlayerPrefs.HasKey("TutorialNoel"))
        {
            if (TutorialBurn.isTutorial) return;
            GameObject _tutorialNoel = Instantiate(Resources.Load("Prefab/Tutorial/handNoel"), Vector3.one, Quaternion.identity) as GameObject;
            _tutorialNoel.transform.parent = this.transform;
            _tutorialNoel.transform.localPosition = new Vector3(0, 20, 0);
            _tutorialNoel.transform.localScale = Vector3.one;
            _tutorialNoel.name = "handNoel";

            GameObject _tutorialNoel2 = Instantiate(Resources.Load("Prefab/Tutorial/TutorialNoel"), Vector3.one, Quaternion.identity) as GameObject;
            _tutorialNoel2.transform.parent = Manage.gameObject.transform;
            _tutorialNoel2.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            _tutorialNoel2.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            _tutorialNoel2.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Same steps as CallTutorialNoel, but keyed on "TutorialVipEndless" and using its own overlay
    /// prefab.
    /// </summary>
    void CallTutorialVipEndless()
    {
        if (!PlayerPrefs.HasKey("TutorialVipEndless"))
        {
            if (TutorialBurn.isTutorial) return;
            GameObject _tutorialNoel = Instantiate(Resources.Load("Prefab/Tutorial/handNoel"), Vector3.one, Quaternion.identity) as GameObject;
            _tutorialNoel.transform.parent = this.transform;
            _tutorialNoel.transform.localPosition = new Vector3(0, 20, 0);
            _tutorialNoel.transform.localScale = Vector3.one;
            _tutorialNoel.name = "handNoel";

            GameObject _tutorialVipEndless = Instantiate(Resources.Load("Prefab/Tutorial/TutorialVipEndless"), Vector3.one, Quaternion.identity) as GameObject;
            _tutorialVipEndless.transform.parent = Manage.gameObject.transform;
            _tutorialVipEndless.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            _tutorialVipEndless.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            _tutorialVipEndless.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Serves the whole order at once. The slot guard below makes a second call return early.
    /// </summary>
    public void CompleteOder()
    {
        // Ko lay duoc Order
        if (idFood[0] == 0 && idFood[1] == 0 && idFood[2] == 0)
            return;
        // Must be captured before the reset, because OrderDone grades the bonus from it.
        this.timeCout = _timeLeft;
        _timeLeft = 0;
        // Ticks every menu entry; listFood length 1, 2 or 3 decides how many.
        objInitFood.GetComponent<MenuOrder>().SetDone(0);
        if (objInitFood.GetComponent<MenuOrder>().listFood.Length == 2)
        {
            objInitFood.GetComponent<MenuOrder>().SetDone(1);
        }
        else if (objInitFood.GetComponent<MenuOrder>().listFood.Length == 3)
        {
            objInitFood.GetComponent<MenuOrder>().SetDone(1);
            objInitFood.GetComponent<MenuOrder>().SetDone(2);
        }

        OrderDone();
        // The tag marks this customer as served.
        gameObject.tag = "PlayerDone";

        SetAnimation(happy_Anim, true);
        stateAnim = 1;
        // Reads the length of whatever animation now plays on track 0, so the delay matches the
        // happy animation.
        timehappy = animationSpine.state.GetCurrent(0).Animation.Duration;
        Invoke("SetStateAnim", timehappy);

        // The price is computed from the slots before the line below clears them, so these steps
        // must stay in this order.
        GameSetting.Current_Coins += PriceController.PriceOder(idFood[0], idFood[1], idFood[2], isNoel);

        if (GameSetting.LevelDish())
        {
            // One gem for each non-empty slot.
            if (idFood[0] != 0) GameSetting.Current_Gems++;
            if (idFood[1] != 0) GameSetting.Current_Gems++;
            if (idFood[2] != 0) GameSetting.Current_Gems++;
        }

        idFood[0] = idFood[1] = idFood[2] = 0;
        characterSound.clip = sound_Happy;
        characterSound.loop = false;
        characterSound.volume = SettingSoundMusic.volumSound;
        characterSound.Play();
    }

    public void AddCoin(int numCoin, int foodId)
    {
        StartCoroutine(FlyCoin(numCoin, foodId));
    }

    /// <summary>
    /// After 0.65 s, shows a "+N" label 90 units left of the customer, under the same parent.
    /// </summary>
    IEnumerator FlyCoin(int numCoin, int foodId)
    {
        yield return new WaitForSeconds(0.65f);
        GameObject flycoin = Instantiate(Resources.Load("Prefab/gamePlay/TextCoin") as GameObject);

        flycoin.GetComponent<PlusCoin>().txtNUmber.text = "+" + numCoin.ToString();
        flycoin.transform.parent = this.transform.parent;
        flycoin.transform.localScale = Vector3.one;
        flycoin.transform.localPosition = this.transform.localPosition + new Vector3(-90, 0, 0);
    }

    /// <summary>
    /// Forces a fixed Food_ID for scripted tutorial customers; the first matching condition wins.
    /// CountCus tells the first customer of a level from the second.
    /// </summary>
    void CheckTutorial()
    {
        // Because && binds tighter than ||, the first clause reads as: tutorial on, first
        // customer, and level 1.
        if (TutorialController.isTutorial == true && GameManage.instance.CountCus == 1 && GameSetting.Num_Levels == 1
            || (TutorialRestaurant1.isTutorial == true && GameManage.instance.CountCus == 1)
            || (TutorialRes7.isTutorial == true && GameManage.instance.CountCus == 1))
        {
            Food_ID = 1;
        }
        else if (TutorialController.isTutorial == true && GameManage.instance.CountCus == 2)
        {
            Food_ID = 2;
            // The second tutorial customer also moves the tutorial to step 7.
            TutorialController.instance.SetStep(7);
        }
        else if (TutorialRes2.isTutorial && GameSetting.Num_Levels == 41)
        {
            Food_ID = 1;
        }
        else if (TutorialRestaurant1.isTutorial == true && GameManage.instance.CountCus == 2)
        {
            Food_ID = 2;
            TutorialRestaurant1.instance.SetStep(7);
        }
        else if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep <= 4)
        {
            Food_ID = 1;
        }
        else if (TutorialRes4.isTutorial == true)
        {
            Food_ID = 1;
        }
        else if (TutorialRes6.isTutorial == true && GameManage.instance.CountCus == 1)
        {
            Food_ID = 2;
        }
        else if (TutorialRes8.isTutorial == true && GameManage.instance.CountCus == 1)
        {
            Food_ID = 1;
        }
        else if (TutorialController.isTutorial == true && GameSetting.Num_Levels == 3 && TutorialController.HasTutorial("TutorialCombo") && GameManage.instance.CountCus == 1)
        {
            Food_ID = 6;
        }
        else if (TutorialBoostGamePlay.isTutorial == true && GameSetting.Num_Levels == 8 && TutorialController.HasTutorial("TutorialUseCake") && GameManage.instance.CountCus == 1)
        {
            Food_ID = 1;
        }
        else if(PlayerPrefs.GetInt("Levels") == 5 && GameManage.instance.CountCus == 1)
        {
            Food_ID = 1;
        }
        else if(TutorialRes9.isTutorial == true && GameManage.instance.CountCus == 1)
        {
            Food_ID = 1;
        }
    }

    /// <summary>
    /// Hides the banner and the happy-hour spine together.
    /// </summary>
    void HideOrderBanner()
    {
        _OrderBanner.SetActive(false);
        spineHappyhour.SetActive(false);
    }

    /// <summary>
    /// Skipped in endless mode, at game over, when GameManage._StateGame is set and while any end
    /// screen is up. The first time, it pauses the game, sets the flag Update checks before calling
    /// again, and stretches the overlay over Canvas/Panel.
    /// </summary>
    void CallTutorialCustomer()
    {
        if(GameSetting.isEndlessLv == true || GameSetting._gameState == GameSetting.GameState.isGameover 
            || GameManage.instance._StateGame || GameManage.instance._gameWin.active 
            || GameManage.instance._gameLose.active 
            || GameWin.intance)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("TutorialCustomer"))
        {
            GameSetting._gameState = GameSetting.GameState.isPause;
            TutorialCustomer.isTutorial = true;
            GameObject _TutorialCustomer = Instantiate(Resources.Load("Prefab/Tutorial/TutorialCustomer"), Vector3.one, Quaternion.identity) as GameObject;
            _TutorialCustomer.transform.parent = GameObject.Find("Canvas/Panel").transform;
            _TutorialCustomer.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            _TutorialCustomer.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            _TutorialCustomer.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Random.Range(1, 101) yields 1..100, and success needs odd &lt; PercentTotalWisk; a setting
    /// of 30 therefore wins on 1..29, which is 29%. On success, spawns the bonus gem at the
    /// customer, points its effect at the coin icon and counts it.
    /// </summary>
    void RandomGemDecorate()
    {
        isCheckDecorate = true;
        if (GameSetting.PercentTotalWisk > 0)
        {
            var odd = Random.Range(1, 101);
            if (odd < GameSetting.PercentTotalWisk)
            {
                GameObject wisk_F = GameObject.Instantiate(UIGamePlay.instance.gem_bonus_decorate);
                wisk_F.transform.SetParent(Manage.transform);
                wisk_F.transform.position = transform.position;
                wisk_F.transform.localScale = Vector3.one;
                wisk_F.transform.GetChild(0).GetComponent<StarEffect>()._target = Manage.topBar.iconCoins.gameObject;
                wisk_F.SetActive(true);
                GameSetting.WiskEarnDecorate++;
            }
        }
    }
}
