/*
 * Second-chance popup shown when a level is about to be lost, with a gem price that rises on each
 * offer. OnEnable counts the offer, prices it, sets a title from GameSetting.typeError and pauses
 * the game. ClickUsed pays and resumes play, while Closed leads into the lost-game flow.
 * numberCount and PriceGem are static, so the escalation carries over between shows.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class BoostFixError : MonoBehaviour
{

    public static BoostFixError intance;
    public Text txtNumberBuy;
    public Text txtTile;
    public Text txtCoin;
    public Text txtGem;
    public Image imgBlack;
    public Image iconFinish;
    public GameObject panelObject;
    [SerializeField]
    private AudioSource audio;
    /// <summary>
    /// Number of offers shown. Start sets it to 1, and each later OnEnable adds 1.
    /// </summary>
    public static int numberCount;
    public static int PriceGem;

    /// <summary>
    /// On the first activation, Unity runs OnEnable before Start, so this offer is priced with the
    /// raised counter and then re-priced by Start at tier 1. Later shows step to 2, 3 and so on.
    /// </summary>
    private void OnEnable()
    {
        intance = this;
        numberCount++;
        onSetData();
        LocalizationText.GetLanguage();
        GameManage.instance._checkGameOver = false;
        GameManage.instance._StateGame = true;
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // The panel pops to startScale, then settles to realScale. SetUpdate(true) keeps it moving
        // while the game is paused below.
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
        txtCoin.text = TopBar.instance.txtCoins.text;
        txtGem.text = GameConstan.GetGem().ToString();

        iconFinish.sprite = TopBar.instance.iconCoins.GetComponent<Image>().sprite;

        if (GameSetting.typeError == GameSetting.TypeError.NoBurn)
        {
            // The localized text gets a newline as its {0} argument, which places a line break.
            txtTile.text = string.Format(LocalizationText.GetText("ui_95"), "\n");
        }
        else if (GameSetting.typeError == GameSetting.TypeError.NoCusLeave)
        {
            txtTile.text = string.Format(LocalizationText.GetText("ui_97"), "\n");
        }
        else if (GameSetting.typeError == GameSetting.TypeError.DontFinish)
        {
            txtTile.text = string.Format(LocalizationText.GetText("ui_96"), "\n");
        }

        GameManage.instance.OnPauseGame(true);
    }
    void Start()
    {
        numberCount = 1;
        onSetData();
    }

    // Update is called once per frame
    void Update()
    {
        if (TutorialBurn.intance != null)
        {
            TutorialBurn.isTutorial = false;
            Destroy(TutorialBurn.intance.gameObject);
        }

        if (TutorialCustomer.intance != null)
        {
            Destroy(TutorialCustomer.intance.gameObject);
            TutorialCustomer.isTutorial = false;
        }

        if (TutorialTrash.intance != null)
        {
            TutorialTrash.isTutorial = false;
            Destroy(TutorialTrash.intance.gameObject);
        }
    }

    /// <summary>
    /// Refreshes only the gem label. The coin label is copied once, in OnEnable.
    /// </summary>
    public void updateTextCoinGem()
    {
        txtGem.text = GameConstan.GetGem().ToString();
    }

    /// <summary>
    /// Price tier by offer count: 1 to 4 use priceBuyNSC1 to priceBuyNSC4, and 5 or more use
    /// priceBuyNSC5. Below level 16 in class 1, the offer is free and the label shows localized
    /// text instead of a number.
    /// </summary>
    void onSetData()
    {
        if (numberCount == 1)
        {
            PriceGem = GameSetting.priceBuyNSC1;
        }
        else if (numberCount == 2)
        {
            PriceGem = GameSetting.priceBuyNSC2;
        }
        else if (numberCount == 3)
        {
            PriceGem = GameSetting.priceBuyNSC3;
        }
        else if (numberCount == 4)
        {
            PriceGem = GameSetting.priceBuyNSC4;
        }
        else
        {
            PriceGem = GameSetting.priceBuyNSC5;
        }
        txtNumberBuy.text = PriceGem.ToString();
        if (GameSetting.Num_Levels < 16 && GameSetting.Num_Class == 1)
        {
            PriceGem = 0;
            txtNumberBuy.text = LocalizationText.GetText("ui_44");
        }
    }
    public void ClickUsed()
    {
        // Ignores clicks while this popup is still scaling, so a double tap during the close
        // cannot pay twice.
        if (DOTween.IsTweening(transform)) return;
        SoundManager.instance.SoundButtonClick();
        if (GameConstan.GetGem() >= PriceGem)
        {
            imgBlack.gameObject.SetActive(false);
            // Gems are taken, time scale restored and the state set to playing only after the
            // close animation completes.
            transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
                Time.timeScale = 1;
                GameManage.instance._checkGameOver = true;
                GameManage.instance._StateGame = false;
                GameConstan.AddGem(-PriceGem);
                UnityAnalyticsManager.Whisk_spending(PriceGem);
                UnityAnalyticsManager.Retry_level(GameSetting.Num_Levels, PlayerPrefsX.GetInt("LevelUp" + GameSetting.Num_Levels.ToString(), 0));
                //tracking 
                ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_NSC, -PriceGem);
                MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_NSC, null, null, -PriceGem);
                SupportTracking.need_more_second_chance++;
                BackgroudMusic.Intance.PlayMusic();
                GameSetting._gameState = GameSetting.GameState.isPlaying;
                imgBlack.gameObject.SetActive(false);
                GameSetting.isBuyNM = true;
                MyFirebaseTracking.Level_Retry("Need Second Chance", PriceGem, SupportTracking.need_more_second_chance);
            });
        }
        else
        {
            // Too few gems: the purchase confirmation opens and this popup stays up.
            GameSetting.ShowConfirmIAP();
        }
    }
    /// <summary>
    /// The game resumes at once, while the lost-game call waits for the close animation.
    /// </summary>
    public void Closed()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
                TopBar.instance.CallGameLostGame();
            });
        GameManage.instance.OnResumeGame();
    }
}
