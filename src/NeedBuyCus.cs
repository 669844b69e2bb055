/*
 * Runs the end-of-level offer panel that sells more customers or more time for gems. Each showing
 * pauses the game and music, animates the panel and its two bars in, and fills the coin and gem
 * text. It also sets the stars when the level is not lost and raises the static numberCount, which
 * picks the gem price tier. Quit resumes play and opens the lose or win screen, depending on
 * isLost. The tweens use unscaled time, so they still play while Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;
using UnityEngine.Analytics;
public class NeedBuyCus : MonoBehaviour
{
    public static NeedBuyCus intance;

    [SerializeField] private Text txtCoins;
    [SerializeField] private Text txtSpoon;
    public Image icon;
    public Image imgBlack;
    [SerializeField] private GameObject GameLost;
    public Image[] star;
    [SerializeField] private AudioSource audio;
    public Text txtPriceGem;
    public bool isBuyCus;
    public static bool isLost;
    [SerializeField] private GameObject barGem;
    [SerializeField] private GameObject barScore;
    /// <summary>
    /// numberCount and PriceGem are static, so they are shared by every instance and survive the
    /// panel being hidden and shown again.
    /// </summary>
    public static int numberCount;
    public static int PriceGem;
    private void OnEnable()
    {
        intance = this;
        GameManage.instance._StateGame = true;
        gameObject.SetActive(true);
        barGem.transform.localScale = Vector3.zero;
        barScore.transform.localScale = Vector3.zero;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
        // The panel overshoots to startScale with OutBack, then settles to realScale while the
        // black overlay fades up from transparent.
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
        ShowBar();
        GameManage.instance._checkGameOver = false;
        if (txtCoins)
        {
            txtCoins.text = TopBar.instance.txtCoins.text;
        }

        BackgroudMusic.Intance.PauseMusic();
        if (txtSpoon)
        {
            txtSpoon.text = GameConstan.GetGem().ToString();
        }
        GameSetting._gameState = GameSetting.GameState.isPause;
        audio.volume = SettingSoundMusic.volumSound;
        // Only the first one or two star images get the filled sprite. The others keep the sprite
        // they already have.
        if (!isLost)
        {
            int star = NumberStar();
            if (star == 2)
            {
                this.star[0].sprite = Resources.Load<Sprite>("Star/star");
                this.star[1].sprite = Resources.Load<Sprite>("Star/star");
            }
            else if (star == 1)
            {
                this.star[0].sprite = Resources.Load<Sprite>("Star/star");
            }
        }
        // On the first activation OnEnable runs before Start, and Start then sets numberCount back
        // to 1. Each later showing adds one, so the third showing uses priceBuyNMC3.
        numberCount++;
        onSetData();
    }
    // Start is called before the first frame update
    void Start()
    {
        Input.multiTouchEnabled = false;
        // Coin levels show the coin icon, and every other level shows the rushhour icon.
        if (GameSetting.LevelCoin())
        {
            if (icon)
            {
                icon.sprite = Resources.Load<Sprite>("Icon/coin");
            }
        }
        else
        {
            if (icon)
                icon.sprite = Resources.Load<Sprite>("Icon/rushhour");
        }

        // A Noel tutorial still running when the panel appears is switched off, and its object and
        // hand object are destroyed.
        if (TutorialNoel.isTutorial)
        {
            TutorialNoel.isTutorial = false;
            if (TutorialNoel.intance.gameObject)
            {
                Destroy(TutorialNoel.intance.gameObject);
            }
            var obj = GameObject.Find("Canvas/Customer/Character9(Clone)/handNoel");
            if (obj)
            {
                Destroy(obj);
            }
        }
        numberCount = 1;
        onSetData();
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so any burn, customer or trash tutorial present while the panel
        // is up is switched off and destroyed.
        if (TutorialBurn.intance)
        {
            TutorialBurn.isTutorial = false;
            Destroy(TutorialBurn.intance.gameObject);
        }
        if (TutorialCustomer.intance)
        {
            Destroy(TutorialCustomer.intance.gameObject);
            TutorialCustomer.isTutorial = false;
        }
        if (TutorialTrash.intance)
        {
            TutorialTrash.isTutorial = false;
            Destroy(TutorialTrash.intance.gameObject);
        }
    }
    public void updateTextCoinGem()
    {
        if (txtSpoon)
        {
            txtSpoon.text = GameConstan.GetGem().ToString();
        }
    }
    public void Quit()
    {
        // Normal time is restored before the close tween. The game state goes back to playing only
        // if it is still paused.
        Time.timeScale = 1;
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        if (GameSetting._gameState == GameSetting.GameState.isPause)
        {
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }
        // A lost level opens the lose screen, logs and reports the failure with the level number,
        // and records NoEnoughGoal. Otherwise the win screen opens.
        if (isLost)
        {
            GameManage.instance._gameLose.SetActive(true);
            Debug.Log("devuser: NeedBuyCus GameOver Level: " + GameSetting.Num_Levels);
            UnityAnalyticsManager.Fail_screen_triggered(GameSetting.Num_Levels);
            GameSetting.typeError = GameSetting.TypeError.NoEnoughGoal;
        }
        else
        {

            GameManage.instance._gameWin.SetActive(true);
        }

    }

    public void BuyGem()
    {
        GameSetting.ShopShow();
    }

    /// <summary>
    /// Counts 1 to 4 map to priceBuyNMC1 to priceBuyNMC4. Any other count, such as 0 or anything
    /// above 4, uses priceBuyNMC5.
    /// </summary>
    private void onSetData()
    {
        if (numberCount == 1)
        {
            PriceGem = GameSetting.priceBuyNMC1;
        }
        else if (numberCount == 2)
        {
            PriceGem = GameSetting.priceBuyNMC2;
        }
        else if (numberCount == 3)
        {
            PriceGem = GameSetting.priceBuyNMC3;
        }
        else if (numberCount == 4)
        {
            PriceGem = GameSetting.priceBuyNMC4;
        }
        else
        {
            PriceGem = GameSetting.priceBuyNMC5;
        }
        if (isBuyCus)
        {
            txtPriceGem.text = PriceGem.ToString();
        }
        else
        {
            txtPriceGem.text = PriceGem.ToString();
        }

        // Levels below 16 with Num_Class 1 override the tier: the price becomes 0 and the text
        // shows the localized ui_44 entry.
        if (GameSetting.Num_Levels < 16 && GameSetting.Num_Class == 1)
        {
            PriceGem = 0;
            txtPriceGem.text = LocalizationText.GetText("ui_44");
        }
            

    }
    /// <summary>
    /// Compares the value tracked for the level type (coins, gems or hearts) with STAR2: reaching
    /// it gives 2, otherwise 1. Any other level type also gives 1. For example, 150 coins against a
    /// STAR2 of 120 gives 2.
    /// </summary>
    public int NumberStar()
    {
        if (GameSetting.LevelCoin())
        {
            if (GameSetting.Current_Coins >= GameSetting.STAR2)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        else if (GameSetting.LevelDish())
        {
            if (GameSetting.Current_Gems >= GameSetting.STAR2)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        else if (GameSetting.LevelHeart())
        {
            if (GameSetting.Current_Heart >= GameSetting.STAR2)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        return 1;
    }

    public void BuyNeedMoreCus()
    {
        GameManage.instance.NeedCusbuy();
    }
    public void BuyNeedMoreTime()
    {
        GameManage.instance.NeedTimeBuy();
    }
    /// <summary>
    /// Half a second after the panel opens, the gem and score bars grow from scale zero with the
    /// same overshoot and settle as the panel.
    /// </summary>
    void ShowBar()
    {
        DOVirtual.DelayedCall(0.5f, () =>
        {
            barGem.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                barGem.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            });
            barScore.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                barScore.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            });

        });
    }

}
