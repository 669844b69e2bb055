using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's manager: it holds the level's panels and the counter coins, the kitchen's state
/// tables (plates "Bugger"/"Hotdog"+i, pans "Meat"/"Sausage"+i, the machine, the side-dish slots
/// "Fried"+i) and objects, sends the customers in (CUS_NUM of them, a random ListTimeCusRandom range
/// apart) to the free seats, runs the level clock and ends the level by its goal.
/// </summary>
public class GameManage : MonoBehaviour
{
    public static GameManage instance;
    public GameObject[] coins;
    public GameObject _gameLose, _gameWin, topBarMap;
    public bool _checkGameOver, _StateGame, hasStaterPack;

    void Awake()
    {
        instance = this;
        InitLevel();
    }

    /// <summary>Stops the customers still due to come in.</summary>
    public void CancelInvokeCharacter()
    {
        CancelInvoke();
        stopCustomers = true;
    }

    /// <summary>The loading cover while an interstitial ad would load (no ad is ever ready here).</summary>
    public void ShowAdsLoading()
    {
        ShowInterstitialScript.instance.loadInterstitial();
    }

    /// <summary>Every few ended levels (AdsShowEvery in the remote config) an interstitial would show.</summary>
    public void showSbrOrAds(int indexGameEnd)
    {
        if (MenuController.AdsCounter > 0 && indexGameEnd % MenuController.AdsCounter == 0 && EasyMobile.Advertising.IsInterstitialAdReady())
        {
            EasyMobile.Advertising.ShowInterstitialAd();
        }
    }

    /// <summary>Shows or hides the top bar of coins and gems over the level (for the reward effects).</summary>
    public void OnSetActiveTopbarMap(bool active)
    {
        topBarMap.SetActive(active);
    }

    /// <summary>Leaves the level for the map.</summary>
    public void backToMap()
    {
        Time.timeScale = 1;
        GameSupport.GameSupportUI.OnLoadNextScene(2);
    }

    public static int coutCombo, num_customer, indexMana;
    public static float coutTimeCombo;
    public Dictionary<string, int> SetState_ListDish_Bugger = new Dictionary<string, int>();
    public Dictionary<string, int> SetState_ListDish_Hotdog = new Dictionary<string, int>();
    public Dictionary<string, int> SetState_Round_Pan = new Dictionary<string, int>();
    public Dictionary<string, int> SetState_Square_Pan = new Dictionary<string, int>();
    public Dictionary<string, int> StateMachine = new Dictionary<string, int>();
    public Dictionary<string, int> List_Fried = new Dictionary<string, int>();
    public GameObject[] ListDish_Bugger = new GameObject[0], ListDish_Hotdog = new GameObject[0], Round_Pan = new GameObject[0], Square_Pan = new GameObject[0];
    public GameObject[] Clock_Round = new GameObject[0], Clock_Square = new GameObject[0], ClockCokeUp1 = new GameObject[0], ClockCokeUp2 = new GameObject[0], Fried = new GameObject[0];
    /// <summary>The plates', hot-dog trays', pans' and square pans' pictures.</summary>
    public Image[] Bugger = new Image[0], Hotdog = new Image[0], Meat = new Image[0], Sausage = new Image[0];
    public GameObject ClockCoke, ClockMachine, Soda, Coke1, RecycleBin, Background, _CusBuyTime, popupBuyError;
    public TopBar topBar;
    /// <summary>The scene's customers (inactive while resting) and the seats (ListOrder) they walk to.</summary>
    public GameObject[] Customers = new GameObject[0];
    public Transform[] Seats = new Transform[0];
    /// <summary>Where customers come in, under Background.</summary>
    public Transform SpawnPoint;
    /// <summary>Customers sent in so far.</summary>
    public int CountCus;
    public List<PlayerController> _List_Player = new List<PlayerController>();
    /// <summary>The level's clock, in seconds played.</summary>
    public float timePlay;
    private float timeNextCus;
    private int extraCus;
    private bool stopCustomers;

    /// <summary>
    /// A new level: every plate, pan and side-dish slot empty (as many as the kitchen's equipment or
    /// the scene's objects, whichever is more), the counters and the clock at zero, play running.
    /// </summary>
    void InitLevel()
    {
        for (int i = 0; i < Mathf.Max(GameSetting.Dish_Bugger_Num, ListDish_Bugger.Length); i++)
        {
            SetState_ListDish_Bugger["Bugger" + i] = 0;
        }
        for (int i = 0; i < Mathf.Max(GameSetting.Dish_Hotdog_Num, ListDish_Hotdog.Length); i++)
        {
            SetState_ListDish_Hotdog["Hotdog" + i] = 0;
        }
        for (int i = 0; i < Mathf.Max(GameSetting.Round_Pan_Num, Mathf.Max(Round_Pan.Length, Clock_Round.Length)); i++)
        {
            SetState_Round_Pan["Meat" + i] = 0;
        }
        for (int i = 0; i < Mathf.Max(GameSetting.Square_Pan_Num, Mathf.Max(Square_Pan.Length, Clock_Square.Length)); i++)
        {
            SetState_Square_Pan["Sausage" + i] = 0;
        }
        for (int i = 0; i < Mathf.Max(3, Fried.Length); i++)
        {
            List_Fried["Fried" + i] = 0;
        }
        StateMachine["Machine"] = 0;
        coutCombo = 0;
        coutTimeCombo = 0;
        num_customer = 0;
        CountCus = 0;
        timePlay = 0;
        timeNextCus = 0;
        GameSetting.Current_Coins = 0;
        GameSetting.Current_Cus = 0;
        GameSetting.Current_Gems = 0;
        GameSetting.Current_Heart = 0;
        GameSetting.hasBurn = false;
        GameSetting.hasBin = false;
        GameSetting.numCoinFood = 0;
        GameSetting.numDoubleCoin = 0;
        GameSetting.numCoinBin = 0;
        GameSetting._gameState = GameSetting.GameState.isPlaying;
    }

    void Update()
    {
        if (GameSetting._gameState != GameSetting.GameState.isPlaying || _StateGame || _checkGameOver)
        {
            return;
        }
        coutTimeCombo += Time.deltaTime;
        // A tutorial stops the level's clock: the customer it needs comes in, the next ones wait.
        bool tutorial = GameSetting.isTutorial();
        if (!tutorial)
        {
            timePlay += Time.deltaTime;
        }
        // A tutorial's next customer comes once the counter is empty, as its clock stands still.
        if (CanSendCustomer() && (timePlay >= timeNextCus || tutorial && GetPlayer().Length == 0))
        {
            if (SendCustomer())
            {
                timeNextCus = timePlay + NextGap();
            }
        }
        if (!tutorial)
        {
            CheckEnd();
        }
    }

    /// <summary>Customer levels send CUS_NUM customers (plus those bought); timer levels keep sending until the clock ends.</summary>
    bool CanSendCustomer()
    {
        if (stopCustomers)
        {
            return false;
        }
        if (GameSetting.LevelTimer() || GameSetting.isEndlessLv)
        {
            return true;
        }
        return CountCus < GameSetting.CUS_NUM + extraCus;
    }

    /// <summary>The wait before the next customer: a random time in the level row's range (ListTimeCusRandom), else TIME_CUS / 3.</summary>
    float NextGap()
    {
        float[] range = GameSetting.ListTimeCusRandom;
        if (range != null && range.Length >= 2)
        {
            return Random.Range(range[0], range[1]);
        }
        return Mathf.Max(1f, GameSetting.TIME_CUS / 3f);
    }

    /// <summary>
    /// Sends a resting customer (one of the scene's inactive customer objects, picked at random) to
    /// the first free seat; false when every seat is taken or nobody is resting. Customers that
    /// leave are deactivated and come back later.
    /// </summary>
    bool SendCustomer()
    {
        List<GameObject> resting = new List<GameObject>();
        for (int i = 0; i < Customers.Length; i++)
        {
            if (Customers[i] != null && !Customers[i].activeSelf)
            {
                resting.Add(Customers[i]);
            }
        }
        if (resting.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < Seats.Length; i++)
        {
            if (Seats[i].GetComponent<ListOrder>().checkCus || SeatTaken(Seats[i]))
            {
                continue;
            }
            GameObject cus = resting[Random.Range(0, resting.Count)];
            if (SpawnPoint != null)
            {
                cus.transform.position = SpawnPoint.position;
            }
            PlayerController player = cus.GetComponent<PlayerController>();
            player._target = Seats[i];
            player.indexCustomer = CountCus;
            cus.tag = "Player";
            CountCus++;
            _List_Player.Add(player);
            cus.SetActive(true);
            return true;
        }
        return false;
    }

    bool SeatTaken(Transform seat)
    {
        for (int i = 0; i < _List_Player.Count; i++)
        {
            if (_List_Player[i] != null && _List_Player[i]._target == seat)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The level's end by its goal. Timer levels end when TIME_LEVEL runs out, customer levels once
    /// every customer has left. Coin goals need STAR1 coins, heart and dish goals STAR1 hearts or dishes,
    /// rush-hour goals STAR1 customers served: reached is a win, else the level is lost. An endless run has
    /// no such end: each time its coins reach STAR1 once more, it passes a stage (SupportEndless.LevelEndless),
    /// up to the last stage that RewardEndless pays.
    /// </summary>
    void CheckEnd()
    {
        if (GameSetting.isEndlessLv)
        {
            while (GameSetting.STAR1 > 0 && GameSetting.Current_Coins >= GameSetting.STAR1 * (SupportEndless.LevelEndless + 1)
                && SupportEndless.LevelEndless < SupportEndless.List_Reward_Coin.Length)
            {
                SupportEndless.LevelEndless++;
            }
            return;
        }
        bool over;
        if (GameSetting.LevelTimer())
        {
            over = timePlay >= GameSetting.TIME_LEVEL;
        }
        else
        {
            over = !CanSendCustomer() && num_customer >= CountCus && CountCus > 0;
        }
        if (!over)
        {
            return;
        }
        _checkGameOver = true;
        if (GoalReached())
        {
            GameSetting._gameState = GameSetting.GameState.isGameover;
            _gameWin.SetActive(true);
        }
        else if (_CusBuyTime != null)
        {
            // Short of the goal: the offer of more customers or more time, which loses on Quit.
            NeedBuyCus.isLost = true;
            _CusBuyTime.SetActive(true);
        }
        else
        {
            TopBar.instance.CallGameLost();
        }
    }

    bool GoalReached()
    {
        int score;
        if (GameSetting.LevelDish())
        {
            score = GameSetting.Current_Gems;
        }
        else if (GameSetting.isFinish == 3 || GameSetting.isFinish == 10 || GameSetting.isFinish == 13 || GameSetting.isFinish == 15
            || GameSetting.isFinish == 19 || GameSetting.isFinish == 20)
        {
            score = GameSetting.Current_Heart;
        }
        else if (GameSetting.LevelCoin())
        {
            score = GameSetting.Current_Coins;
        }
        else
        {
            score = GameSetting.Current_Cus;
        }
        return score >= GameSetting.STAR1;
    }

    /// <summary>The customers still at the counter.</summary>
    public PlayerController[] GetPlayer()
    {
        _List_Player.RemoveAll(p => p == null);
        return _List_Player.ToArray();
    }

    /// <summary>Pulses the plates whose dish a waiting customer has ordered.</summary>
    public void CheckTaskDisk()
    {
        for (int i = 0; i < ListDish_Bugger.Length && i < Bugger.Length; i++)
        {
            int idFood = DishId(ListDish_Bugger[i]);
            if (idFood != 0 && Ordered(idFood) && !LeanTween.isTweening(Bugger[i].gameObject))
            {
                GameObject dish = Bugger[i].gameObject;
                LeanTween.scale(dish, new Vector3(1.07f, 1.07f, 1f), 0.2f).setOnComplete(() =>
                {
                    LeanTween.scale(dish, Vector3.one, 0.2f);
                });
            }
        }
    }

    static int DishId(GameObject dish)
    {
        if (dish.GetComponent<DragOderFood>() != null) return dish.GetComponent<DragOderFood>().idFood;
        if (dish.GetComponent<DragOderFood4>() != null) return dish.GetComponent<DragOderFood4>().idFood;
        if (dish.GetComponent<DragOrderFood5>() != null) return dish.GetComponent<DragOrderFood5>().idFood;
        return 0;
    }

    bool Ordered(int idFood)
    {
        foreach (PlayerController player in GetPlayer())
        {
            if (player.tag == "Player" && System.Array.IndexOf(player.idFood, idFood) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>The bin's lid opens and closes.</summary>
    public IEnumerator RecycleBinSpine()
    {
        Animator bin = RecycleBin.GetComponent<Animator>();
        if (bin != null)
        {
            bin.SetTrigger("Open");
        }
        yield return new WaitForSeconds(0.5f);
        if (bin != null)
        {
            bin.SetTrigger("Close");
        }
    }

    /// <summary>Pauses (the popups over the level) or resumes the level.</summary>
    public void OnPauseGame(bool pause)
    {
        GameSetting._gameState = pause ? GameSetting.GameState.isPause : GameSetting.GameState.isPlaying;
        Time.timeScale = pause ? 0 : 1;
    }

    public void OnResumeGame()
    {
        OnPauseGame(false);
    }

    /// <summary>Bought more customers for NeedBuyCus.PriceGem gems: five more come in and the level goes on.</summary>
    public void NeedCusbuy()
    {
        if (BuyMore())
        {
            extraCus += 5;
        }
    }

    /// <summary>Bought more time for NeedBuyCus.PriceGem gems: the clock goes back 20 s and the level goes on.</summary>
    public void NeedTimeBuy()
    {
        if (BuyMore())
        {
            timePlay = Mathf.Max(0, timePlay - 20f);
        }
    }

    /// <summary>Pays the offer's gems and closes the offer; too few gems ask to open the store.</summary>
    bool BuyMore()
    {
        if (GameConstan.GetGem() < NeedBuyCus.PriceGem)
        {
            GameSetting.ShowConfirmIAP();
            return false;
        }
        GameConstan.AddGem(-NeedBuyCus.PriceGem);
        _CusBuyTime.SetActive(false);
        _StateGame = false;
        _checkGameOver = false;
        OnResumeGame();
        return true;
    }

    /// <summary>Sends every customer away (the endless run is quit).</summary>
    public void RemoveCustomer()
    {
        foreach (PlayerController player in GetPlayer())
        {
            Destroy(player.gameObject);
        }
        _List_Player.Clear();
    }
}
