/*
 * Shows the end-of-run screen for endless mode: it pops in over a fading backdrop, shows the score
 * and best score, and marks the game state as finished. After a short delay it brings in the
 * character and builds a stage reward gift box from the SupportEndless tables. The box's callback
 * then counts up each reward amount. The Great button loads scene 2. Start must run SetTextScore
 * before the delayed ShowCharacter, because the reward for stage 7 and up is based on coinReward.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class FinishEndless : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds whichever FinishEndless awoke most recently.
    /// </summary>
    public static FinishEndless instance;

    [SerializeField]
    GameObject btnGreat;
    [SerializeField]
    GameObject _character;
    [SerializeField]
    Image imgBlack;
    [SerializeField]
    Text txtHightScore;
    [SerializeField]
    Text txtScore;
    [SerializeField]
    Text txtReward;

    /// <summary>
    /// Final score shown to the player: run coins plus the percentage bonus. It is also the base
    /// for the stage 7+ coin reward, so SetTextScore must fill it before CreatBoxReward and
    /// ShowNumberReward read it.
    /// </summary>
    int coinReward;
    int coinBonus;

    [SerializeField]
    Text txtCoin;
    [SerializeField]
    Text txtGem;
    [SerializeField]
    Text txtHappy;
    [SerializeField]
    Text txtLolli;
    [SerializeField]
    Text txtServer;
    [SerializeField]
    Text txtTicket;

    [SerializeField]
    GameObject groupReward;

    GameObject box;
    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // The Invoke in Start runs on scaled time, so a time scale of 0 would keep ShowCharacter
        // from ever firing. The popup's own tweens use SetUpdate(true) and run either way.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
     
        btnGreat.SetActive(false);
        _character.SetActive(false);

        // Starting from zero scale and a transparent backdrop replays the pop-in on every enable:
        // overshoot to startScale, then settle to realScale while the backdrop fades to
        // fadeAmount.
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
        GameSupport.GameData.gameState = GameSupport.GameState.FINISH_ENDLESS;

        // The stage label appears only when a stage was reached. At stage 0 no reward box is built
        // either.
        if (SupportEndless.LevelEndless > 0)
        {
            txtReward.text = LocalizationText.GetText("ui_104") + " - " + LocalizationText.GetText("ui_210") + " " + SupportEndless.LevelEndless;
        }
        else
        {
            txtReward.gameObject.SetActive(false);
        }

        // Stays hidden until the gift box callback runs ShowNumberReward.
        groupReward.SetActive(false);
    }

    void Start()
    {
        // ShowCharacter runs 0.3 s later, after SetTextScore below has set coinReward, which the
        // reward box reads.
        Invoke("ShowCharacter", 0.3f);

        SetTextScore();

        if (TutorialVipEndless.isTutorial == true)
        {
            TutorialVipEndless.isTutorial = false;

            if (TutorialVipEndless.intance.gameObject)
            {
                Destroy(TutorialVipEndless.intance.gameObject);
            }

            GameObject _handNoel = GameObject.Find("Canvas/Panel/Customer/CharacterVipEndless(Clone)/handNoel");
            if (_handNoel)
            {
                Destroy(_handNoel);
            }

        }

        BackgroudMusic.Intance.Sound_GameWin();
        UnityAnalyticsManager.Endless_level_played(SupportEndless.indexRestaurant, SupportEndless.LevelEndless);

        MyFirebaseTracking.BoostSpent(BOOST_CHANCE_LOCATION.Endless);
        MyFirebaseTracking.BoostPurchase(BOOST_CHANCE_LOCATION.Endless);

        MyFirebaseTracking.LevelCompleteEndlessA();
        MyFirebaseTracking.LevelCompleteEndlessB();
        MyFirebaseTracking.LevelCompleteEndlessC();
    }

    /// <summary>
    /// Integer math multiplies before dividing: 1000 coins at PercentTotalCoin 15 gives coinBonus
    /// 15000/100 = 150 and coinReward 1150, while 999 coins gives 14985/100 = 149. The best score
    /// is the bonus-inclusive total.
    /// </summary>
    private void SetTextScore()
    {
        coinBonus = GameSetting.Current_Coins * GameSetting.PercentTotalCoin / 100;
        coinReward = GameSetting.Current_Coins + coinBonus;

        if (coinReward > SupportEndless.GetHightScoreEndless())
        {
            SupportEndless.SetHightScoreEndless(coinReward);
        }

        txtHightScore.text = SupportEndless.GetHightScoreEndless().ToString();
        txtScore.text = coinReward.ToString();
    }

    private void ShowCharacter()
    {
        _character.SetActive(true);
        // Enters from below: rises to y -382, dips to -410, then settles at -380. Each step uses
        // estimated time, so it moves even while paused.
        _character.transform.localPosition = new Vector3(-350, -800, 1);
        LeanTween.moveLocal(_character, new Vector2(-350, -382), 0.3f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.moveLocal(_character, new Vector2(-350, -410), 0.2f).setUseEstimatedTime(true).setOnComplete(() =>
            {
                LeanTween.moveLocal(_character, new Vector2(-350, -380), 0.1f).setUseEstimatedTime(true).setOnComplete(() =>
                {

                });
            });
        });

        CreatBoxReward();

        btnGreat.SetActive(true);
    }

    public void ClickGreat()
    {
        // The run is over, so the next level from the map is a normal one.
        GameSetting.isEndlessLv = false;
        loadingDay(this.transform.root, 0, 2);
    }

    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        GameSupportUI.OnLoadNextScene(nextScene);
    }

    //-------------------------------------

    void CreatBoxReward()
    {
        Debug.LogError("CreatBoxReward");
        // Reward tables are indexed by LevelEndless - 1, so stage 0 must return here. Stages 1 to
        // 6 take the table coin amount; stage 7 and up add a percentage of coinReward. For
        // example, table coin 500, percent 10 and coinReward 1150 give 500 + 11500/100 = 615.
        if (SupportEndless.LevelEndless == 0)
        {
            return;
        }

        ModelReward reward = new ModelReward();

        if (SupportEndless.LevelEndless < 7)
        {
            reward.coin = SupportEndless.List_Reward_Coin[SupportEndless.LevelEndless - 1];
        }
        else
        {
            reward.coin = SupportEndless.List_Reward_Coin[SupportEndless.LevelEndless - 1] + (this.coinReward * SupportEndless.List_Reward_Percent_Coin[SupportEndless.LevelEndless - 1]) / 100;

        }

        reward.whisk = SupportEndless.List_Reward_Gem[SupportEndless.LevelEndless - 1];

        reward.boostIce = SupportEndless.List_Reward_HappyHour[SupportEndless.LevelEndless - 1];
        reward.boostCake = SupportEndless.List_Reward_Lollipop[SupportEndless.LevelEndless - 1];
        reward.boostServe = SupportEndless.List_Reward_Groceries[SupportEndless.LevelEndless - 1];
        reward.tickets = SupportEndless.List_Reward_Ticket[SupportEndless.LevelEndless - 1];

        // The first callback leads to ShowNumberReward, which displays the amounts. The second
        // logs the whisk amount, taken from the gem table, only when it is above zero.
        SingletonPersistent<UIManager>.Instance.CreateGiftBoxAutoDestroy(this.transform, reward, 7, () =>
        {
            CloseReward();
        },
        () =>
        {
            if (reward.whisk > 0)
            {
                ChangeLogHelper.AddChangeLog(EVENT_NAME.ENDLESS_LEVEL_REWARD, reward.whisk);
                MyFirebaseTracking.WhiskChange(EVENT_NAME.ENDLESS_LEVEL_REWARD, number: reward.whisk);
            }

        });


        // The three saved endless keys are removed after the reward has been built from the
        // in-memory stage value.
        DataSyncUtils.DeleteKey("KEY_LEVEL_ENDLESS");
        DataSyncUtils.DeleteKey("COIN_EARN_ENDLESS");
        DataSyncUtils.DeleteKey("KEY_INDEX_RESTAURANT");
        
        SupportTracking.BoostChange(BOOST_CHANCE_TYPE.EARNED, BOOST_TYPE.LOLLIPOP, reward.boostCake);
        SupportTracking.BoostChange(BOOST_CHANCE_TYPE.EARNED, BOOST_TYPE.GROSERY, reward.boostServe);
        SupportTracking.BoostChange(BOOST_CHANCE_TYPE.EARNED, BOOST_TYPE.HAPPY_HOUR, reward.boostIce);
        MyFirebaseTracking.BoostEarn(BOOST_CHANCE_LOCATION.Endless);
    }

    public void CloseReward()
    {
        ShowNumberReward();
    }

    void ShowNumberReward()
    {
        // Repeats CreatBoxReward's table lookups and its stage 7 boundary. The two must change
        // together, or the shown amounts will differ from the box contents.
        if (SupportEndless.LevelEndless <= 0)
        {
            return;
        }

        groupReward.SetActive(true);

        int coin = SupportEndless.List_Reward_Coin[SupportEndless.LevelEndless - 1];
        int gem = SupportEndless.List_Reward_Gem[SupportEndless.LevelEndless - 1];
        int happy = SupportEndless.List_Reward_HappyHour[SupportEndless.LevelEndless - 1];
        int lolli = SupportEndless.List_Reward_Lollipop[SupportEndless.LevelEndless - 1];
        int server = SupportEndless.List_Reward_Groceries[SupportEndless.LevelEndless - 1];
        int ticket = SupportEndless.List_Reward_Ticket[SupportEndless.LevelEndless - 1];

        if (SupportEndless.LevelEndless >= 7)
        {
            coin = SupportEndless.List_Reward_Coin[SupportEndless.LevelEndless - 1] + (this.coinReward * SupportEndless.List_Reward_Percent_Coin[SupportEndless.LevelEndless - 1]) / 100;
        }

        // Each amount counts up from zero in its text. A zero amount hides the row (the text's
        // parent), so that row drops out of the visible count below.
        if (gem > 0)
        {

            GameSupportUI.OnPlayCountEffect(0, gem, 1.5f, txtGem);
        }
        else
        {
            txtGem.transform.parent.gameObject.SetActive(false);
        }

        if (coin > 0)
        {
            GameSupportUI.OnPlayCountEffect(0, coin, 1.5f, txtCoin);
        }
        else
        {
            txtCoin.transform.parent.gameObject.SetActive(false);
        }

        if (happy > 0)
        {
            GameSupportUI.OnPlayCountEffect(0, happy, 1, txtHappy);
        }
        else
        {
            txtHappy.transform.parent.gameObject.SetActive(false);
        }

        if (lolli > 0)
        {
            GameSupportUI.OnPlayCountEffect(0, lolli, 1, txtLolli);
        }
        else
        {
            txtLolli.transform.parent.gameObject.SetActive(false);
        }

        if (server > 0)
        {
            GameSupportUI.OnPlayCountEffect(0, server, 1, txtServer);
        }
        else
        {
            txtServer.transform.parent.gameObject.SetActive(false);
        }

        if (ticket > 0)
        {
            txtTicket.text = ticket.ToString();
            GameSupportUI.OnPlayCountEffect(0, ticket, 1, txtTicket);
        }
        else
        {
            txtTicket.transform.parent.gameObject.SetActive(false);
        }

        // Scales the group by the number of visible rows: 0 or 1 gives 1.3, 2 to 4 give 1.2, and 5
        // or more keep the current scale. Coin and ticket alone count as 2, giving 1.2.
        int num = 0;

        for (int i = 0; i < groupReward.transform.childCount; i++)
        {
            if (groupReward.transform.GetChild(i).gameObject.activeSelf == true)
            {
                num = num + 1;
            }
        }

        if (num < 2)
        {
            groupReward.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        }
        else if (num < 5)
        {
            groupReward.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }

        // Coin collection is reported only when a coin amount was shown.
        if (coin > 0)
        {
            UnityAnalyticsManager.Endless_Level_Coin_Collected(coin);
            // Send change log coin
            MyFirebaseTracking.CoinChange(EVENT_COIN.ENDLESS_LEVEL, "Stage " + SupportEndless.LevelEndless, number: coin);

        }
    }
}
