/*
 * Handles a tap on a food slot (pizza dish, soda glass or fryer item) and serves that item to a
 * waiting customer. OnPointerDown prices the item, collects every customer still tagged "Player"
 * whose order holds this idFood, and serves the one with the most time left. It clears the slot,
 * adds coins and advances the shared combo counter in GameManage. If no customer wants a pizza, a
 * second tap within half a second throws it away. Shared game state lives in static GameSetting,
 * GameConstan and GameManage fields and in the GameManage instance found through the
 * "GameController" tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyMobile;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DragOrderFood6 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Chooses the cleanup done after a serve (HotdogOrder, Coke or Fried); it also routes taps on
    /// an empty Coke slot.
    /// </summary>
    public DragOrderFood6.ListFood _listFoodOrder;

    /// <summary>
    /// Item held by this slot: 0 means empty, 1–12 are the pizzas priced below, 13 is soda and 14
    /// is chicken.
    /// </summary>
    public int idFood = 0; 

    /// <summary>
    /// Index into Manage.Sausage and Manage.Clock_Square, and suffix of the "Hotdog"/"Sausage" keys
    /// in the state dictionaries.
    /// </summary>
    public int PanSucsageID = 0;
   
    public int PanMeatID = 0;

    /// <summary>
    /// Scratch list of matching customers, rebuilt on each serving tap and cleared at the end of a
    /// successful serve.
    /// </summary>
    public List<PlayerController> _list_player = new List<PlayerController>();
    /// <summary>
    /// Holds the largest _timeLeft seen while picking the customer.
    /// </summary>
    float min = 0;
    int idCus = 0;
    /// <summary>
    /// Cached on first access by the Manage getter so the tag search runs only once.
    /// </summary>
    protected GameManage _manage;
    protected GameManage Manage { get
        {
            if(_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;

        }
    }
    /// <summary>
    /// Seconds since the last reset, used to detect a double tap on an unwanted pizza.
    /// </summary>
    float timeTap = 0f;
    protected int PriceFood = 0;
    private void Start()
    {
        _list_player = new List<PlayerController>();
    }

    private void Update()
    {
        timeTap += Time.deltaTime;
    }
    PointerEventData eventDataNull;
    /// <summary>
    /// Entry point for UI buttons and for other slots; OnPointerDown never reads its event data, so
    /// passing the null field is enough.
    /// </summary>
    public void ClickButton()
    {
        OnPointerDown(eventDataNull);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // An empty Coke slot forwards the tap to the first filled glass among two (upgrade level
        // 2) or three (level 3) soda slots. The player can tap any glass and still serve a ready
        // drink.
        if (_listFoodOrder == ListFood.Coke && idFood == 0)
        {
            if(GameSetting.MSodaPizzaUp == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood6>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood6>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood6>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood6>().ClickButton();
                }
            }
            else if (GameSetting.MSodaPizzaUp == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood6>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood6>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood6>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood6>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood6>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood6>().ClickButton();
                }
            }
            return;
        }
        else if (idFood == 0)
        {
            return;
        }
        // Multiplier applied to the price and later used to split earnings into base and bonus
        // coins.
        int isDouleCoin = 1;
        if (GameConstan.doubleCoin == true)
        {
            isDouleCoin = 2;
        }
        SoundManager.instance.Sound_TapFood();
        // Pizza prices are ingredient sums, e.g. case 3 = bun + mozarella + sauce. An idFood
        // outside 1–14 keeps the PriceFood left from the previous tap.
        switch (idFood)
        {
            case 1:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza;
                break;
            case 2:
                PriceFood = GameSetting.PriceBunPizza + GameSetting.PriceMozarella;
                break;
            case 3:
                PriceFood = GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PriceSauce;
                break;
            case 4:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PricePeppers;
                break;
            case 5:
                PriceFood = GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PricePeppers + GameSetting.PriceSauce;
                break;
            case 6:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMushrooms;
                break;
            case 7:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMushrooms + GameSetting.PriceMozarella;
                break;
            case 8:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PricePeppers + GameSetting.PriceMushrooms + GameSetting.PriceMozarella;
                break;
            case 9:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PricePepperoni;
                break;
            case 10:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PricePeppers;
                break;
            case 11:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PriceMushrooms;
                break;
            case 12:
                PriceFood = GameSetting.PriceSauce + GameSetting.PriceBunPizza + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PriceMushrooms + GameSetting.PricePeppers;
                break;
            case 13:
                PriceFood = GameSetting.PriceSodaPizza;
                SoundManager.instance.SoundDrinkClick();
                break;
            case 14:
                PriceFood = GameSetting.PriceChicken;
                break;
        }
        PriceFood = PriceFood * isDouleCoin;
        idCus = 0;
        min = 0;
        // Only the first three order slots are checked, and only customers still tagged "Player".
        // The break adds each customer at most once even if they ordered the item twice.
        for (int i = 0; i < Manage._List_Player.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (Manage._List_Player[i].idFood[j] == this.idFood && Manage._List_Player[i].tag == "Player")
                {
                    _list_player.Add(Manage._List_Player[i]);
                    break;
                }
            }
        }
        // Nobody wants this item, so it is treated as a trash attempt.
        if (_list_player.Count <= 0)
        {
            // A first tap, or any tap after 0.5 s, only restarts the timer. A second tap within
            // 0.5 s (e.g. taps at 2.0 s and 2.3 s) discards the pizza.
            if (timeTap >= 0.5f)
            {
                timeTap = 0f;
            }
            else
            {
                if (transform.Find("Pizza") != null)
                {
                    idFood = 0;
                    // Frees the dish slot in the shared state so a new pizza can be placed here.
                    Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                    transform.Find("Pizza").GetComponent<PizzaOrder>().ResetDishPizza();
                    transform.Find("Pizza").gameObject.SetActive(false);
                    FoodManager6.instance.SetAnimationBin();
                    SoundManager.instance.SoundRecycleBin();
                    // In endless mode, trashing ends the run immediately. The return also skips
                    // the item_trash count.
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoTrash;
                        TopBar.instance.CallGameLostEndless();
                        return;
                    }
                    else
                    {
                        // The first trash in normal mode shows the trash tutorial. Once its
                        // PlayerPrefs key exists, levels that forbid trashing are lost.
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
                    }
                    SupportTracking.item_trash += 1;
                }
            }
            return;
        }
        else
        {
            // Picks the customer with the most time left, e.g. _timeLeft 12, 30, 5 gives idCus 1.
            // If every value is 0 or less, idCus stays 0.
            for (int i = 0; i < _list_player.Count; i++)
            {
                if (_list_player[i] != null)
                {
                    if (min < _list_player[i]._timeLeft)
                    {
                        min = _list_player[i]._timeLeft;
                        idCus = i;
                    }
                }
            }
        }
        if (idCus < _list_player.Count)
        {
            // Serves only the first matching order slot; the break at the end stops after it.
            for (int i = 0; i < _list_player[idCus].idFood.Length; i++)
            {
                
                if (_list_player[idCus].idFood[i] == this.idFood)
                {
                    PlayerController cus = _list_player[idCus];
                    // Clearing the slot means this item no longer matches the customer on later
                    // taps.
                    cus.idFood[i] = 0;
                    cus.timeCout = cus._timeLeft;
                    cus.OrderSussuce(i, idFood);
                    OnAddScoreTopping();

                    if (cus.isNoel == true)
                    {
                        // Applied after the double-coin multiplier, so a base price of 10 becomes
                        // 20 and then 40.
                        PriceFood = PriceFood * 2;
                    }
                    #region dung de clone ra
                    // Spawns the flying item at the pointer's world position; prefab 2 is the
                    // pizza, 0 the soda and 1 the chicken.
                    Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    GameObject g;
                    if (idFood < 13)
                    {
                        g = Instantiate(FoodManager6.instance.List_Food[2], new Vector3(vector.x, vector.y, 0), Quaternion.identity) as GameObject;
                        // Tells the spawned pizza which recipe to show.
                        g.GetComponent<PizzaOrder>().numPizza = this.idFood;
                    }
                    else if (idFood == 13)
                    {
                        g = Instantiate(FoodManager6.instance.List_Food[0], new Vector3(vector.x, vector.y, 0), Quaternion.identity) as GameObject;
                    }
                    else
                    {
                        g = Instantiate(FoodManager6.instance.List_Food[1], new Vector3(vector.x, vector.y, 0), Quaternion.identity) as GameObject;
                    }

                    g.transform.SetParent(this.transform);
                    if (TutorialRes6.isTutorial == true)
                    {
                        // In the tutorial the item is parented three levels up instead of to this
                        // slot.
                        g.transform.SetParent(this.transform.parent.parent.parent);
                    }
                    g.transform.localScale = Vector3.one;
                    if (idFood == 13)
                    {
                        // A soda starts from the glass's own local position under the slot's
                        // parent instead of the pointer.
                        g.transform.SetParent(this.transform.parent);
                        g.transform.localPosition = this.transform.localPosition;
                    }
                    // Flies toward the child of the customer's menu that matches order slot i.
                    g.GetComponent<MoveOrder6>()._target = cus.MenuOrder.transform.GetChild(i);
                    #endregion

                    #region xóa UI
                    if (transform.Find("Glass") != null)
                    {
                        // Resets the glass to its empty sprite and restarts the refill clock; fast
                        // cooking halves the refill time.
                        transform.Find("Glass").GetComponent<Image>().sprite = FoodManager6.instance._soda0;
                        GameObject o = transform.Find("Clock").gameObject;
                        o.SetActive(true);
                        o.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza;
                        if (GameConstan.fastCooking == true)
                        {
                            o.GetComponent<TimeCooking6>()._timeNum = GameSetting.TimeSodaPizza / 2f;
                        }
                    }
                    else if (idFood == 14)
                    {
                        // Frees this fryer position in the shared dictionary and hides the slot.
                        int index = GetComponent<Fried>().index;
                        Manage.List_Fried["Fried" + index] = 0;
                        this.gameObject.SetActive(false);
                        idFood = 0;
                        // Reparented upward because the slot was just deactivated, and an inactive
                        // parent would hide the flying item too.
                        g.transform.SetParent(transform.parent.parent);

                    }
                    else
                    {
                        if (transform.Find("Pizza") != null)
                        {
                            transform.Find("Pizza").GetComponent<PizzaOrder>().ResetDishPizza();
                            transform.Find("Pizza").gameObject.SetActive(false);
                        }
                    }
                    #endregion
                    #region kiem tra ve trang thai play
                    // Once all three order slots are 0 the customer finishes. The new tag keeps
                    // them out of the matching loop above.
                    if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                    {
                        _list_player[idCus].OrderDone();
                        _list_player[idCus].tag = "PlayerDone";
                    }
                    #endregion
                    switch (_listFoodOrder)
                    {
                        case ListFood.HotdogOrder:
                            idFood = 0;
                            // Slots without DragButton6 only release their dish state. Otherwise
                            // the oven at PanSucsageID is reset: smoke removed, clock hidden, pan
                            // state freed and oven hidden.
                            if (GetComponent<DragButton6>() == null)
                            {
                                Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                            }
                            else
                            {
                                // Expects a "cookingSmoke(Clone)" child on the oven.
                                Destroy(Manage.Sausage[PanSucsageID].transform.Find("cookingSmoke(Clone)").gameObject);
                                Manage.Sausage[PanSucsageID].GetComponent<PizzaCook>().ResetOvenPizza();
                                Manage.Clock_Square[PanSucsageID].SetActive(false);
                                Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
                                Manage.Sausage[PanSucsageID].gameObject.SetActive(false);
                            }
                            CaculatorCoins();
                            if (TutorialRes6.isTutorial == true)
                            {
                                // Moves the tutorial on to step 7 after the first pizza is served.
                                TutorialRes6.instance.SetStep(7);
                            }
                            AchievementControl.AchievementServePizza();
                            break;
                        // BurgerOrder and PizzaTable have no case, so for them this switch adds no
                        // coins and leaves idFood as it is.
                        case ListFood.Coke:
                            CaculatorCoins();
                            idFood = 0;
                            break;
                        case ListFood.Fried:
                            CaculatorCoins();
                            idFood = 0;
                            break;
                    }
                    break;
                }
            }
            // Splits the earnings into base and bonus coins. With a price of 40 and the multiplier
            // at 2, 20 goes to numCoinFood and 20 to numDoubleCoin.
            GameSetting.numCoinFood = GameSetting.numCoinFood + (PriceFood / isDouleCoin);
            GameSetting.numDoubleCoin = GameSetting.numDoubleCoin + (PriceFood - (PriceFood / isDouleCoin));

            // If the gap since the last serve is over the combo window, the chain restarts at 1.
            // Otherwise it grows by one, and counts 3, 4 and 5 spawn a combo popup over the served
            // customer.
            if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
            {
                GameManage.coutCombo = 1;

            }
            else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
            {
                GameManage.coutCombo = GameManage.coutCombo + 1;
                if (GameManage.coutCombo == 3)
                {

                    CallCombo(_list_player[idCus].gameObject, 3);

                }
                else if (GameManage.coutCombo == 4)
                {

                    // At 4, the coin count of one existing combo popup is zeroed before the new
                    // one appears.
                    ComboController o1 = FindObjectOfType<ComboController>();
                    if (o1)
                    {
                        o1.numberCoins = 0;
                    }
                    CallCombo(_list_player[idCus].gameObject, 4);
                }
                else if (GameManage.coutCombo == 5)
                {
                    // At 5, the top bar combo display is reset and every existing popup's coins
                    // are zeroed.
                    TopBar.instance.ResetCombo();
                    ComboController[] o1 = FindObjectsOfType<ComboController>();
                    if (o1.Length > 0)
                    {
                        for (int i = 0; i < o1.Length; i++)
                        {
                            o1[i].numberCoins = 0;
                        }
                    }
                    CallCombo(_list_player[idCus].gameObject, 5);
                }
            }
            else
            {
                GameManage.coutCombo = 0;
            }
            // Restarts the combo window timer from this serve.
            GameManage.coutTimeCombo = 0;
            // Clears the list so the next tap rebuilds the candidate customers from scratch.
            _list_player.Clear();
        }
    }
    /// <summary>
    /// Adds the item's final price, including both multipliers, to the level's coins and refreshes
    /// the coin progress bar.
    /// </summary>
    private void CaculatorCoins()
    {
        GameSetting.Current_Coins = GameSetting.Current_Coins + PriceFood;
        TopBar.instance.updateProgressCoin();
        
    }
    /// <summary>
    /// Shows a combo popup at the customer's local position, but only on levels where
    /// GameSetting.LevelCoin() is true.
    /// </summary>
    void CallCombo(GameObject g,int number)
    {
        if (GameSetting.LevelCoin())
        {
            GameObject b = (GameObject)Instantiate( UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            b.transform.parent = g.transform.parent;
            b.transform.localScale = Vector3.one;
            b.transform.localPosition = g.transform.localPosition;
            b.GetComponent<ComboController>().numberCombo = number;
            b.SetActive(true);
        }
    }

    void CallRewardGemEndless()
    {
        
    }
    /// <summary>
    /// Waits the given time, then shows the popup only if the combo count still equals number, so a
    /// chain that changed meanwhile shows nothing.
    /// </summary>
    IEnumerator comboStar(GameObject g,float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.gameObject.name);
        if (GameManage.coutCombo == number)
        {
            GameObject b = (GameObject)Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            b.transform.parent = g.transform.parent;
            b.transform.localScale = Vector3.one;
            b.transform.localPosition = g.transform.localPosition;
            b.GetComponent<ComboController>().numberCombo = number;
            b.SetActive(true);

        }
    }

    /// <summary>
    /// Marks this fryer position as occupied, shows its image, loads idFood 9 into the slot and
    /// sets the "Machine" state to 0.
    /// </summary>
    void updateMachine()
    {
        int index = GetComponent<Fried>().index;
        Manage.List_Fried["Fried" + index] = 1;
        GetComponent<Image>().enabled = true;
        idFood = 9;
        Manage.StateMachine["Machine"] = 0;
        
    }

    /// <summary>
    /// Shows a "-3" bonus text on the recycle bin and refreshes the coin bar for the listed
    /// isFinish values. It adds 3 to numCoinBin only while Current_Coins is positive.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject g= (GameObject)Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        g.transform.parent = Manage.RecycleBin.transform;
        g.transform.localScale = Vector3.one;
        g.transform.localPosition = Vector3.zero;
        g.GetComponent<BonusController>().textCoin.text = "-" + 3;
        g.SetActive(true);
        if (GameSetting.isFinish == 0 || GameSetting.isFinish == 1 || GameSetting.isFinish == 2 || GameSetting.isFinish == 5 || GameSetting.isFinish == 6 || GameSetting.isFinish == 7 || GameSetting.isFinish == 8 || GameSetting.isFinish == 9 || GameSetting.isFinish ==11)
        {
            TopBar.instance.updateProgressCoin();
        }
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin = GameSetting.numCoinBin + 3;
        }
    }

    /// <summary>
    /// Soda (13) and chicken (14) do not count toward the topping achievement and daily goal.
    /// </summary>
    void OnAddScoreTopping()
    {
        if (idFood != 13 && idFood != 14)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }

    public enum ListFood
    {
        BurgerOrder,
        HotdogOrder,
        Coke,
        Fried,
        PizzaTable
    }
}
