/*
 * Handles taps on a serving slot holding a finished waffle, cookie or beer. A tap delivers the
 * dish to a waiting customer who ordered it; with no such customer, a quick second tap throws a
 * waffle or cookie away. OnPointerDown prices the dish from CreamData and picks, among customers
 * tagged "Player", the one with the most _timeLeft. It then clears that customer's matching order
 * slot, spawns a prefab aimed at their menu, frees this slot and pays coins through
 * CaculatorCoins. It also updates the combo counters in GameManage and GameSetting, which every
 * slot instance reads and writes, while an empty beer slot forwards the tap through ClickButton to
 * a filled beer slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragOrderFood9 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// The slot type decides which dish-state dictionary is cleared and which achievement fires
    /// after a serve; only BeerOrder slots forward taps when empty.
    /// </summary>
    public enum ListFood
    {
        WaffleOrder,
        CookieOrder,
        BeerOrder,
    }
    public ListFood _listFoodOrder;
    /// <summary>
    /// Current dish in this slot, 0 meaning empty; the price switch maps 1 to 3 to waffles, 4 to 6
    /// to cookies and 7 to beer, and prefab choice splits on the same ranges.
    /// </summary>
    public int idFood ;
    /// <summary>
    /// Suffix of the "Bugger" key in Manage.SetState_ListDish_Bugger; that entry is set to 0 when
    /// this slot's waffle is served or trashed.
    /// </summary>
    public int DishWaffleID;
    /// <summary>
    /// Suffix of the "Hotdog" key in Manage.SetState_ListDish_Hotdog, set to 0 when this slot's
    /// cookie is served or trashed.
    /// </summary>
    public int DishCookieID;
    /// <summary>
    /// Glass animation restarted after a beer is served, with its speed taken from
    /// DragButton9.timeDrink.
    /// </summary>
    public Spine.Unity.SkeletonGraphic BeerSpine;
    //--------------------Variable---------------//
    public List<PlayerController> _list_player;    /// finding people
    /// <summary>
    /// Despite its name, holds the largest _timeLeft seen while choosing a customer; starting at 0,
    /// a later candidate only replaces index 0 if its _timeLeft is positive and larger.
    /// </summary>
    float min = 0;
    /// <summary>
    /// Index into _list_player of the chosen customer; stays 0 when no candidate has a positive
    /// _timeLeft.
    /// </summary>
    int idCus = 0;                                  /// finding people 

    /// protected variable

    protected GameManage _manage;
    /// <summary>
    /// Int, so the later split by couponDouble uses integer division.
    /// </summary>
    protected int PriceFood;
    /// <summary>
    /// Seconds since the last slow tap; a tap less than 0.5 s after that reset counts as a discard.
    /// </summary>
    float timeTap = 0f;
    /// <summary>
    /// Never assigned, so ClickButton passes null; OnPointerDown never reads its argument.
    /// </summary>
    PointerEventData eventDataNull;

    //--------------------Init---------------//
    private void Start()
    {
        // The list must exist before the first tap, since OnPointerDown adds to it without a null
        // check.
        _list_player = new List<PlayerController>();
    }
    /// <summary>
    /// Looks up the GameManage on the object tagged "GameController" on first use and caches it for
    /// later calls.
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

    void Update()
    {
        // Reset only in the slow-tap branch, so two taps within 0.5 s with no customer waiting
        // trigger the discard.
        timeTap += Time.deltaTime;
    }
  
    public void OnPointerDown(PointerEventData eventData)
    {
        if(_listFoodOrder == ListFood.BeerOrder && idFood == 0)
        {
            // Level 2 checks the two glasses in ClockCokeUp1, level 3 the three in ClockCokeUp2;
            // the lowest-indexed glass holding a beer is served, and other levels do nothing.
            if (CreamData.BeerMachineUp == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood9>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood9>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood9>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood9>().ClickButton();
                }
            }
            else if (CreamData.BeerMachineUp == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood9>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood9>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood9>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood9>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood9>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood9>().ClickButton();
                }
            }
            // The forwarded slot has idFood above 0, so it never forwards back and cannot loop.
            return;
        }
        if (idFood == 0)
        {
            return;
        }
        // Multiplier for the doubleCoin bonus; the coin statistics below divide by it again to
        // split base from bonus.
        int couponDouble = 1;
        if (GameConstan.doubleCoin)
        {
            couponDouble = 2;
        }
        SoundManager.instance.Sound_TapFood();
        // finding food
        switch (idFood)
        {
            // Each price is the base plus its toppings; an idFood outside 1 to 7 leaves PriceFood
            // at its value from the previous tap.
            case 1:
                PriceFood = CreamData.PriceWaffle + CreamData.PriceCreamWaffle;
                break;
            case 2:
                PriceFood = CreamData.PriceWaffle + CreamData.PriceCreamWaffle + CreamData.PriceSauce;
                break;
            case 3:
                PriceFood = CreamData.PriceWaffle + CreamData.PriceCreamWaffle + CreamData.PriceSauce + CreamData.PriceCherry;
                break;
            case 4:
                PriceFood = CreamData.PriceCookie + CreamData.PriceCreamCookie;
                break;
            case 5:
                PriceFood = CreamData.PriceCookie + CreamData.PriceCreamCookie + CreamData.PriceChocolate;
                break;
            case 6:
                PriceFood = CreamData.PriceCookie + CreamData.PriceCreamCookie + CreamData.PriceSprinkes;
                break;
            case 7:
                PriceFood = CreamData.PriceBeer;
                break;
            default:
                break;

        }
        // For example a dish priced 10 becomes 20 while doubleCoin is on.
        PriceFood = PriceFood * couponDouble;
        //=============================
        idCus = 0;
        // Reset the selection state before scanning customers.
        min = 0;
        // Only customers still tagged "Player" qualify, so fully served ones retagged "PlayerDone"
        // drop out; the break adds each customer at most once even if two slots hold this dish.
        for (int i = 0; i < Manage._List_Player.Count; i++)
        {
            for (int k = 0; k < 3; k++)
            {
                if (Manage._List_Player[i].idFood[k] == idFood && Manage._List_Player[i].tag == "Player")
                {
                    _list_player.Add(Manage._List_Player[i]);
                    break;
                }
            }
        }
        if (_list_player.Count > 0)
        {
            // Chooses the largest _timeLeft; with times 4, 9 and 6 idCus ends as 1.
            for (int k = 0; k < _list_player.Count; k++)
            {
                if (_list_player[k] != null && min < _list_player[k]._timeLeft)
                {
                    min = _list_player[k]._timeLeft;
                    idCus = k;
                }
            }
            if(idCus < _list_player.Count)
            {
                // Only the first matching slot is served, so a customer who ordered the same dish
                // twice gets one per tap.
                for (int j = 0; j < _list_player[idCus].idFood.Length; j++)
                {
                    if (_list_player[idCus].idFood[j] == idFood)
                    {
                        #region
                        PlayerController playerController = _list_player[idCus];
                        // The completion check below reads these zeroed slots.
                        playerController.idFood[j] = 0;
                        //----- Save time of customer
                        playerController.timeCout = playerController._timeLeft;
                        playerController.OrderSussuce(j, idFood);
                        // Must run while idFood still holds the served dish, since the switch
                        // below sets it to 0.
                        OnAddScoreTopping();

                        //=========================//
                        if (playerController.isNoel)
                        {
                            // Applied after couponDouble, so a Noel customer under doubleCoin pays
                            // four times the base; CaculatorCoins pays this final value.
                            PriceFood = PriceFood * 2;
                        }
                        // The spawned dish starts at the pointer position converted to world
                        // space.
                        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        //------Create food go into slot
                        GameObject objPrefab;
                        // Same ranges as the price switch: List_Food[2] for waffles, [1] for
                        // cookies, [0] for everything from 7 up.
                        if (idFood < 4)
                        {
                            objPrefab = Instantiate(FoodManager9.instance.List_Food[2], new Vector3(pos.x, pos.y, 0), Quaternion.identity);
                            objPrefab.GetComponent<WaffleOrder>().idFood = idFood;
                        }
                        else if (idFood < 7)
                        {
                            objPrefab = Instantiate(FoodManager9.instance.List_Food[1], new Vector3(pos.x, pos.y, 0), Quaternion.identity);
                            objPrefab.GetComponent<CookieOrder>().idFood = idFood;
                        }
                        else
                        {
                            objPrefab = Instantiate(FoodManager9.instance.List_Food[0], new Vector3(pos.x, pos.y, 0), Quaternion.identity);
                        }
                        objPrefab.transform.SetParent(transform);
                        if (TutorialRes9.isTutorial)
                        {
                            // In the tutorial the dish is reparented three levels up instead of
                            // under this slot.
                            objPrefab.transform.SetParent(transform.parent.parent.parent);
                        }
                        objPrefab.transform.localScale = Vector3.one;
                        objPrefab.GetComponent<MoveOrder9>().idFood = idFood;
                        // Child j of the menu matches the order slot that was just cleared.
                        objPrefab.GetComponent<MoveOrder9>()._target = _list_player[idCus].MenuOrder.transform.GetChild(j);
                        //------hide glass food
                        if (transform.Find("WaffleSpine") != null)
                        {
                            transform.Find("WaffleSpine").gameObject.SetActive(false);
                        }
                        else if (transform.Find("CookieSpine") != null)
                        {
                            transform.Find("CookieSpine").gameObject.SetActive(false);
                        }
                        else if (transform.Find("Glass") != null)
                        {
                            // Replays the glass animation once; fastCooking doubles its speed and
                            // halves the clock's TimeBeer, so the glass refills twice as fast.
                            BeerSpine.startingAnimation = string.Empty + CreamData.BeerUp + "";
                            BeerSpine.startingLoop = false;
                            if (GameConstan.fastCooking)
                            {
                                BeerSpine.timeScale = DragButton9.timeDrink * 2;
                            }
                            else
                            {
                                BeerSpine.timeScale = DragButton9.timeDrink;
                            }
                            BeerSpine.Initialize(true);
                            GameObject clockFried = transform.Find("Clock").gameObject;
                            clockFried.SetActive(true);
                            clockFried.GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer;
                            if (GameConstan.fastCooking)
                            {
                                clockFried.GetComponent<TimeCooking9>()._timeNum = CreamData.TimeBeer / 2f;
                            }
                        }
                        //------Check food customer receive all
                        if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                        {
                            // Retagging removes this customer from later candidate scans; the
                            // check covers exactly three order slots.
                            _list_player[idCus].OrderDone();
                            _list_player[idCus].tag = "PlayerDone";
                        }
                        //------
                        switch (_listFoodOrder)
                        {
                            case ListFood.WaffleOrder:
                                // Frees the waffle dish entry, pays PriceFood, then empties this
                                // slot so further taps return early.
                                Manage.SetState_ListDish_Bugger["Bugger" + DishWaffleID] = 0;
                                CaculatorCoins();
                                idFood = 0;
                                AchievementControl.AchievementServeSudaes();
                                if (TutorialRes9.isTutorial)
                                {
                                    TutorialRes9.instance.SetStep(4);
                                }
                                break;
                            case ListFood.CookieOrder:
                                Manage.SetState_ListDish_Hotdog["Hotdog" + DishCookieID] = 0;
                                CaculatorCoins();
                                idFood = 0;
                                break;
                            case ListFood.BeerOrder:
                                CaculatorCoins();
                                idFood = 0;
                                AchievementControl.AchievementServeFloats();
                                break;
                        }
                        #endregion
                        // Stop after one slot is served.
                        break;
                    }
                }

                // Splits the paid amount into base and bonus: base 10, doubled to 20 and by Noel
                // to 40, with couponDouble 2 adds 20 to each; without doubleCoin all of it goes to
                // numCoinFood.
                GameSetting.numCoinFood = GameSetting.numCoinFood + PriceFood / couponDouble;
                GameSetting.numDoubleCoin = GameSetting.numDoubleCoin + (PriceFood - (PriceFood / couponDouble));

                // A gap longer than timeCoutCombo after an existing chain starts a new chain at 1,
                // counting this serve; otherwise the count grows, and 3, 4 and 5 show combo popups
                // over the customer, while counts above 5 show nothing until a gap resets the
                // chain.
                if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
                {
                    GameManage.coutCombo = 1;
                }
                else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
                {
                    GameManage.coutCombo++;
                    if (GameManage.coutCombo == 3)
                    {
                        CallCombo(_list_player[idCus].gameObject, 3);
                    }
                    else if (GameManage.coutCombo == 4)
                    {
                        // At 4 one existing popup's numberCoins is zeroed; at 5 all of them are
                        // and the top bar combo is reset.
                        ComboController obj = FindObjectOfType<ComboController>();
                        if (obj)
                        {
                            obj.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {
                        TopBar.instance.ResetCombo();
                        ComboController[] arraycoutComboObj = FindObjectsOfType<ComboController>();
                        if (arraycoutComboObj.Length > 0)
                        {
                            for (int i = 0; i < arraycoutComboObj.Length; i++)
                            {
                                arraycoutComboObj[i].numberCoins = 0;
                            }
                        }
                        CallCombo(_list_player[idCus].gameObject, 5);
                    }
                }
                else
                {
                    GameManage.coutCombo = 0;
                }
                // Restarts the gap timer from this serve for the next combo check.
                GameManage.coutTimeCombo = 0f;
                // Empties the candidate list so the next tap rebuilds it from scratch.
                _list_player.Clear();
            }
        }
        else
        {
            // No customer wants this dish; slots without a WaffleSpine or CookieSpine child are
            // left as they are.
            if (timeTap < 0.5f)
            {
                if (transform.Find("WaffleSpine") != null)
                {
                    // The slot is freed before the loss checks, so it is empty even if the level
                    // ends here.
                    FoodManager9.instance.OpenTrash();
                    idFood = 0;
                    Manage.SetState_ListDish_Bugger["Bugger" + DishWaffleID] = 0;
                    transform.Find("WaffleSpine").gameObject.SetActive(false);
                    // In endless levels any discard ends the run with the NoTrash error, and the
                    // return skips tracking and sound.
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoTrash;
                        TopBar.instance.CallGameLostEndless();
                        return;
                    }
                    // Once the "TutorialTrash" key exists, a discard loses levels where
                    // LevelNoTrash is true; before that the trash tutorial is shown instead.
                    if (PlayerPrefs.HasKey("TutorialTrash"))
                    {
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                    }
                    else
                    {
                        TopBar.instance.CallTutorialTrash();
                    }
                    SupportTracking.item_trash += 1;
                    SoundManager.instance.SoundRecycleBin();
                }
                else if (transform.Find("CookieSpine") != null)
                {
                    FoodManager9.instance.OpenTrash();
                    idFood = 0;
                    Manage.SetState_ListDish_Hotdog["Hotdog" + DishCookieID] = 0;
                    transform.Find("CookieSpine").gameObject.SetActive(false);
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoTrash;
                        TopBar.instance.CallGameLostEndless();
                        return;
                    }
                    if (PlayerPrefs.HasKey("TutorialTrash"))
                    {
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                    }
                    else
                    {
                        TopBar.instance.CallTutorialTrash();
                    }
                    SupportTracking.item_trash += 1;
                    SoundManager.instance.SoundRecycleBin();
                }
            }
            else
            {
                // A slow tap only rearms the timer; discarding needs a second tap within 0.5 s.
                timeTap = 0;
            }
        }
    }
    private void CaculatorCoins()
    {
        // Pays the final PriceFood, including coupon and Noel doubling, then refreshes the top bar
        // progress.
        GameSetting.Current_Coins += (int)PriceFood;
        TopBar.instance.updateProgressCoin();
    }
    //Check Machine
    public void ClickButton()
    {
        // Runs the full tap logic on this slot; empty beer slots call it to serve a filled glass.
        OnPointerDown(eventDataNull);
    }
    /// <summary>
    /// Delayed form of CallCombo: after time seconds it spawns the popup only if coutCombo still
    /// equals number, and it skips the LevelCoin check.
    /// </summary>
    private IEnumerator comboStar(GameObject g, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            GameObject j = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            j.transform.parent = g.transform.parent;
            j.transform.localScale = Vector3.one;
            j.transform.localPosition = g.transform.localPosition;
            j.GetComponent<ComboController>().numberCombo = (number);
            j.SetActive(true);
        }
    }
    void CallCombo(GameObject g, int number)
    {
        // Combo popups appear only on levels where LevelCoin is true.
        if (!GameSetting.LevelCoin())
        {
            return;
        }
        // The popup goes under the customer's parent at the customer's local position, showing the
        // combo count.
        GameObject j = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
        j.transform.parent = g.transform.parent;
        j.transform.localScale = Vector3.one;
        j.transform.localPosition = g.transform.localPosition;
        j.GetComponent<ComboController>().numberCombo = (number);
        j.SetActive(true);
    }
    void updateMachine()
    {
        // Marks this object's Fried entry as 1, shows its Image, loads idFood 13 and sets the
        // "Machine" state to 0.
        int index = this.gameObject.GetComponent<Fried>().index;
        Manage.List_Fried["Fried" + index] = 1;
        this.gameObject.GetComponent<Image>().enabled = true;
        idFood = 13;
        Manage.StateMachine["Machine"] = 0;
    }

    void SubCoinRecycleBin()
    {

        // Spawns a "-3" effect under the recycle bin.
        var Eff = (GameObject)Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity);
        Eff.transform.parent = Manage.RecycleBin.transform;
        Eff.transform.localScale = Vector3.one;
        Eff.transform.localPosition = Vector3.zero;
        Eff.GetComponent<BonusController>().textCoin.text = "-"+3;
        Eff.SetActive(true);
        // The top bar progress is refreshed only for the listed isFinish values.
        switch (GameSetting.isFinish)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                TopBar.instance.updateProgressCoin();
                break;
            default:
                break;
        }
        // Adds 3 to numCoinBin only while coins are positive; Current_Coins itself is not changed
        // here.
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin = GameSetting.numCoinBin + 3;
        }
    }
    void OnAddScoreTopping()
    {
        // Per the price switch, 2, 3, 5 and 6 are the recipes with an extra topping: sauce, sauce
        // with cherry, chocolate and sprinkles.
        if (idFood == 2 || idFood == 3 || idFood == 5 || idFood == 6)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }
}
