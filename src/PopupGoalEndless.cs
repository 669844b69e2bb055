/*
 * Goal popup for the endless restaurant chosen by indexRestaurant. Each enable resets the endless
 * state to Normal, pops the panel in, rechecks whether the restaurant is unlocked, and refreshes
 * the ticket, best score, name and price texts and the background. From here the player can play
 * a run for a ticket, buy a ticket with gems, grant the unlock tickets, or go to the restaurant's
 * decoration map or upgrade scene. Both of these routes first set StateEndless to Upgrade and
 * record the clicked restaurant. Closing hides the backdrop, shrinks the popup and deactivates it.
 */
using GameSupport;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopupGoalEndless : MonoBehaviour
{
    public static PopupGoalEndless instance;

    /// <summary>
    /// True only after UpdateStatusUnlock finds the restaurant unlocked; OnEnable clears it first.
    /// </summary>
    public bool isUnlock;
    [SerializeField]
    Image imgBlack;
    [SerializeField]
    Image bgRestaurant;
    [SerializeField]
    GameObject panelObject;
    [SerializeField]
    GameObject iconUnlock;
    [SerializeField]
    GameObject iconTicket;
    [SerializeField]
    GameObject iconUnlockCoin;
    [SerializeField]
    GameObject UnlockFx;
    [SerializeField]
    GameObject popupNeedTicket;
    [SerializeField]
    GameObject popupCoin;
    [SerializeField]
    Sprite[] List_Img_Restaurant;
    public Text txtBestScore;
    public Text txtNumTicket;
    public Text txtPriceTicket;
    public Text txtNameRestaurant;
    public Text txtPriceUnlock;
    public Text txtPriceCoinUnlock;
    /// <summary>
    /// OnEnable reads this for the unlock check and the background, so it must be set before the
    /// popup is enabled. It also selects the branch in the decorate and upgrade switches.
    /// </summary>
    public int indexRestaurant;
    public Button btnPlay;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        SupportEndless.StateEndless = State_Endless.Normal;
        // The root scale is reset to one because ClosePopup shrinks the root to endScale. Only the
        // inner panel replays the pop-in.
        this.transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        this.imgBlack.gameObject.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });

        isUnlock = false;
        UpdateStatusUnlock();
        LoadBgRestaurant();
        txtPriceTicket.text = SupportEndless.priceBuyX1.ToString();
    }

    void Start()
    {
        // Start runs once per object, so the boost flags are reset only on the first showing,
        // unlike the refresh done in OnEnable.
        ResetUseBoost();
    }

    public void UpdateStatusUnlock()
    {
        // Three icon states: unlocked shows the ticket icon; locked with PriceUnlock above zero
        // shows iconUnlock; locked otherwise shows iconUnlockCoin. The texts are refreshed
        // afterwards in every case.
        if (SupportEndless.CheckUnlockEndless(indexRestaurant) == true)
        {
            iconTicket.SetActive(true);
            iconUnlock.SetActive(false);
            iconUnlockCoin.SetActive(false);
            isUnlock = true;
        }
        else
        {
            iconTicket.SetActive(false);
            if (SupportEndless.PriceUnlock > 0)
            {
                iconUnlock.SetActive(true);
                iconUnlockCoin.SetActive(false);
            }
            else
            {
                iconUnlock.SetActive(false);
                iconUnlockCoin.SetActive(true);
            }
            isUnlock = false;
        }
        SetTextInfor();
    }

    public void PlayEffectUnlock()
    {
        // Restaurant 0 grants 3 tickets on unlock and any other grants 1. The unlock key is saved
        // after the tickets are added, and the icons are not refreshed here.
        if (indexRestaurant == 0)
        {
            SupportEndless.AddTicketEndless(3);
            MyFirebaseTracking.TicketChange(EVENT_TICKET.UNLOCK_ENDLESS, null, null, 3);
        }
        else
        {
            SupportEndless.AddTicketEndless(1);
            MyFirebaseTracking.TicketChange(EVENT_TICKET.UNLOCK_ENDLESS, null, null, 1);
        }

        SupportEndless.SetKeyUnlockEndless(indexRestaurant);
    }

    public void SetTextInfor()
    {
        txtNumTicket.text = "x" + SupportEndless.GetTicketEndless();
        txtBestScore.text = SupportEndless.GetHightScoreEndless().ToString();
        txtNameRestaurant.text = SupportEndless.GetNameRestaurant();
        txtPriceUnlock.text = "x" + SupportEndless.PriceUnlock;
        txtPriceCoinUnlock.text = "x" + SupportEndless.PriceCoinUnlock;
    }

    /// <summary>
    /// An index outside List_Img_Restaurant, or a missing array, is caught and logged, and the
    /// previous sprite stays in place.
    /// </summary>
    void LoadBgRestaurant()
    {
        try
        {
            bgRestaurant.sprite = List_Img_Restaurant[indexRestaurant];
        }
        catch (System.Exception)
        {
            Debug.LogError("can not load bg endless");
        }
    }

    public void ShowPopupNeedTicket()
    {
        popupNeedTicket.SetActive(true);

        popupNeedTicket.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            popupNeedTicket.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    public void ClosePopupNeedTicket()
    {
        popupNeedTicket.SetActive(false);
        SoundManager.instance.SoundButtonClosed();
    }

    public void ShowPopupCoin()
    {
        popupCoin.SetActive(true);
        popupCoin.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            popupCoin.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    public void ClosePopupCoin()
    {
        popupCoin.SetActive(false);
        SoundManager.instance.SoundButtonClosed();
        // Closing the coin popup also closes the whole goal popup.
        ClosePopup();
    }

    public void ClosePopup()
    {
        this.imgBlack.gameObject.SetActive(false);
        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
        // The tutorial flag is cleared before LoadData.CheckTutorial runs, so this branch runs
        // once.
        if (SupportEndless.isTutorial)
        {
            SupportEndless.isTutorial = false;
            LoadData.instance.CheckTutorial();
        }
        MyFirebaseTracking.Level_NotStartEndless();
    }

    void ResetUseBoost()
    {
        GameConstan.notFire = false;
        GameConstan.doubleCoin = false;
        GameConstan.fastCooking = false;
    }

    public void BuyTicket()
    {
        // With 50 gems and a priceBuyX1 of 10, the player gets one ticket and keeps 40 gems; both
        // logs record the spend as a negative amount. Too few gems opens the purchase confirmation
        // instead. The need-ticket popup closes either way.
        if (GameConstan.GetGem() >= SupportEndless.priceBuyX1)
        {
            SupportEndless.AddTicketEndless(1);
            GameConstan.AddGem(-SupportEndless.priceBuyX1);
            ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_TICKET, -SupportEndless.priceBuyX1);
            MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_TICKET, number: -SupportEndless.priceBuyX1);
            SetTextInfor();
            MyFirebaseTracking.TicketChange(EVENT_TICKET.BUY_1TICKET, null, null, 1);
        }
        else
        {
            GameSetting.ShowConfirmIAP();
        }
        ClosePopupNeedTicket();
    }

    public void ClickBtnDecorate()
    {
        SupportEndless.StateEndless = State_Endless.Upgrade;
        SupportEndless.Id_Restaurant_Click = indexRestaurant;

        // An index outside 0 to 8 matches no case, but StateEndless is still left at Upgrade and
        // the click sound still plays. The levelScroll values here match those in ClickBtnUpgrade.
        switch (indexRestaurant)
        {
            //0 - Burger, 1 - CakeShop, 2 - Mexican, 3 - Donut, 4 - Deli, 5 - Sushi, 6 - Pizza, 7 - Seafood, 8 - Ice-Cream
            case 0:
                MapController.instance.LoadDecorateBurger();
                LoadData.levelScroll = 8;
                break;
            case 1:
                MapController.instance.LoadDecorateCake();
                LoadData.levelScroll = 15;
                break;
            case 2:
                MapController.instance.LoadDecorateMexican();
                LoadData.levelScroll = 44;
                break;
            case 3:
                MapController.instance.LoadDecorateDonut();
                LoadData.levelScroll = 70;
                break;
            case 4:
                MapController.instance.LoadDecorateSubway();
                LoadData.levelScroll = 101;
                break;
            case 5:
                MapController.instance.LoadDecorateSushi();
                LoadData.levelScroll = 130;
                break;
            case 6:
                MapController.instance.LoadDecoratePizza();
                LoadData.levelScroll = 160;
                break;
            case 7:
                MapController.instance.LoadDecorateSeafood();
                LoadData.levelScroll = 194;
                break;
            case 8:
                MapController.instance.LoadDecorateCream();
                LoadData.levelScroll = 230;
                break;
        }

        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// The Play button. Without a ticket the need-ticket popup opens. With one, the ticket is spent
    /// and the run starts in endless mode at stage 0: the restaurant is recorded, its kitchen data
    /// is set (SetData… also moves Num_Levels to the band's endless level), that level's first
    /// class is read, and the restaurant's play scene, 3 + 2 × indexRestaurant, is loaded.
    /// </summary>
    public void ClickBtnPlay()
    {
        SoundManager.instance.SoundButtonClick();
        if (SupportEndless.GetTicketEndless() <= 0)
        {
            ShowPopupNeedTicket();
            return;
        }
        SupportEndless.AddTicketEndless(-1);
        GameSetting.isEndlessLv = true;
        SupportEndless.Id_Restaurant_Click = indexRestaurant;
        SupportEndless.LevelEndless = 0;
        GameSetting.Num_Class = 1;
        switch (indexRestaurant)
        {
            //0 - Burger, 1 - CakeShop, 2 - Mexican, 3 - Donut, 4 - Deli, 5 - Sushi, 6 - Pizza, 7 - Seafood, 8 - Ice-Cream
            case 0: LevelScreen.SetDataBurger(); break;
            case 1: LevelScreen.SetDataCakeShop(); break;
            case 2: LevelScreen.SetDataMexican(); break;
            case 3: LevelScreen.SetDataDonut(); break;
            case 4: LevelScreen.SetDataDeli(); break;
            case 5: LevelScreen.SetDataSushi(); break;
            case 6: LevelScreen.SetDataPizza(); break;
            case 7: LevelScreen.SetDataSeafood(); break;
            case 8: LevelScreen.SetDataIcecream(); break;
        }
        LoadData.instance.LoadInfoGameplay(GameSetting.Num_Levels);
        loadingDay(this.transform.root, 0, 3 + 2 * indexRestaurant);
    }

    public void ClickBtnUpgrade()
    {
        SupportEndless.StateEndless = State_Endless.Upgrade;
        SupportEndless.Id_Restaurant_Click = indexRestaurant;
        // The scene index is 4 + 2 × indexRestaurant, so restaurant 3 loads scene 10. Num_Levels
        // and levelScroll are set per restaurant along with its level data.
        switch (indexRestaurant)
        {
            //0 - Burger, 1 - CakeShop, 2 - Mexican, 3 - Donut, 4 - Deli, 5 - Sushi, 6 - Pizza, 7 - Seafood, 8 - Ice-Cream
            case 0:
                LevelScreen.SetDataBurger();
                loadingDay(this.transform.root, 0, 4);
                GameSetting.Num_Levels = 15;
                LoadData.levelScroll = 8;
                break;
            case 1:
                LevelScreen.SetDataCakeShop();
                loadingDay(this.transform.root, 0, 6);
                GameSetting.Num_Levels = 40;
                LoadData.levelScroll = 15;
                break;
            case 2:
                LevelScreen.SetDataMexican();
                loadingDay(this.transform.root, 0, 8);
                GameSetting.Num_Levels = 70;
                LoadData.levelScroll = 44;
                break;
            case 3:
                LevelScreen.SetDataDonut();
                loadingDay(this.transform.root, 0, 10);
                GameSetting.Num_Levels = 100;
                LoadData.levelScroll = 70;
                break;
            case 4:
                LevelScreen.SetDataDeli();
                loadingDay(this.transform.root, 0, 12);
                GameSetting.Num_Levels = 130;
                LoadData.levelScroll = 101;
                break;
            case 5:
                LevelScreen.SetDataSushi();
                loadingDay(this.transform.root, 0, 14);
                GameSetting.Num_Levels = 160;
                LoadData.levelScroll = 130;
                break;
            case 6:
                LevelScreen.SetDataPizza();
                loadingDay(this.transform.root, 0, 16);
                GameSetting.Num_Levels = 190;
                LoadData.levelScroll = 160;
                break;
            case 7:
                LevelScreen.SetDataSeafood();
                loadingDay(this.transform.root, 0, 18);
                GameSetting.Num_Levels = 220;
                LoadData.levelScroll = 194;
                break;
            case 8:
                LevelScreen.SetDataIcecream();
                loadingDay(this.transform.root, 0, 20);
                GameSetting.Num_Levels = 250;
                LoadData.levelScroll = 230;
                break;
        }

        SoundManager.instance.SoundButtonClick();
    }

    /// <summary>
    /// Passes nextScene to GameSupportUI.OnLoadNextScene.
    /// </summary>
    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        GameSupportUI.OnLoadNextScene(nextScene);
    }
}
