/*
 * Serves a ready burger dish or soda glass to a waiting customer when its slot is tapped, or sends
 * an unwanted burger to the trash. OnPointerDown prices the item from idFood and gathers every
 * customer still tagged "Player" whose three order slots hold that id. It serves the one with the
 * largest _timeLeft, spawns a flying food object toward that customer's menu, resets the slot and
 * adds coins. It then advances the shared combo counters in GameManage, which later taps read
 * again. Tutorial steps, pan and fried-machine state live in GameManage and GameSetting and are
 * updated here as a side effect of serving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Spine.Unity;

public class DragOderFood : MonoBehaviour, IPointerDownHandler
{

    /// <summary>
    /// Chooses the reset branch after a serve: burger dishes free their pan entry, drink glasses
    /// restart the soda animation and clock.
    /// </summary>
    public ListFood _listFoodOrder;
    /// <summary>
    /// Zero marks an empty slot; 1 to 5 are burger variants, 8 is soda, and updateMachine sets 9.
    /// </summary>
    public int
        idFood;
    public int
        PanSucsageID;
    /// <summary>
    /// Suffix of the "Bugger" key in Manage.SetState_ListDish_Bugger, reset to 0 when this dish is
    /// served or trashed.
    /// </summary>
    public int
        PanMeatID;
    /// <summary>
    /// Scratch list refilled on each tap with matching customers and cleared after a serve.
    /// </summary>
    public List<PlayerController> _list_player;
    float min = 0f;
    int idCus;
    protected GameManage _manage;
    /// <summary>
    /// Seconds since the last reset; the trash path uses it so that only a second tap within half a
    /// second discards a burger.
    /// </summary>
    float timeTap = 0;
    public SkeletonGraphic glassSpine;
    public SkeletonGraphic machineSpine;
    public enum ListFood
    {
        BurgerOrder,
        Coke
    }
    void Start()
    {
        _list_player = new List<PlayerController>();
    }
    /// <summary>
    /// Looks up the GameManage on the object tagged "GameController" on first use and caches it.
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
        timeTap += Time.deltaTime;
    }
    protected int PriceFood;
    PointerEventData eventDataNull;

    /// <summary>
    /// Lets a UI button or another slot trigger the same logic as a pointer press; the event data
    /// is never read.
    /// </summary>
    public void ClickButton()
    {

        OnPointerDown(eventDataNull);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // An empty drink slot forwards the tap to the first filled glass among the clocks for the
        // current cola upgrade: two clocks at level 2, three at level 3, none otherwise.
        if (_listFoodOrder == ListFood.Coke && idFood == 0)
        {
            if (GameSetting.CokeUp == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood>().ClickButton();
                }
            }
            else if (GameSetting.CokeUp == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood>().ClickButton();
                }
            }
            return;
        }
        // Empty burger slots ignore taps.
        if (idFood == 0)
            return;
        int doubleCoin = 1;
        if (GameConstan.doubleCoin)
        {
            doubleCoin = 2;
        }
        SoundManager.instance.Sound_TapFood();
        // Price is the sum of ingredient prices; for example a lettuce burger (3) is PriceMeat +
        // PriceBurger + PriceLettuce.
        switch (idFood)
        {
            case 1://"Burger";
                PriceFood = GameSetting.PriceMeat + GameSetting.PriceBurger;
                break;

            case 2://"Cheese";
                PriceFood = GameSetting.PriceMeat + GameSetting.PriceBurger + GameSetting.PriceChesse;
                break;

            case 3://"Lettuce";
                PriceFood = GameSetting.PriceMeat + GameSetting.PriceBurger + GameSetting.PriceLettuce;
                break;
            case 4://"Bacon";
                PriceFood = GameSetting.PriceMeat + GameSetting.PriceBurger + GameSetting.PriceBacon + GameSetting.PriceChesse;
                break;

            case 5://"Tomato";
                PriceFood = GameSetting.PriceMeat + GameSetting.PriceBurger + GameSetting.PriceLettuce + GameSetting.PriceTomato;
                break;

            case 8://"Soda";
                PriceFood = GameSetting.PriceSoda;
                SoundManager.instance.SoundDrinkClick();
                break;

        }
        // With the double-coin boost a price of 10 becomes 20.
        PriceFood *= doubleCoin;

        idCus = 0;
        min = 0;
        // A customer is added once even if several of its three slots want this item, because of
        // the break.
        for (int j = 0; j < Manage._List_Player.Count; j++)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Manage._List_Player[j].idFood[i] == idFood && Manage._List_Player[j].tag == "Player")
                {

                    _list_player.Add(Manage._List_Player[j]);
                    break;
                }
            }
        }
        if (_list_player.Count > 0)
        {
            // check time left
            for (int o = 0; o < _list_player.Count; o++)
            {
                // Keeps the customer with the largest remaining time; if none has more than 0,
                // idCus stays 0 and the first match is served.
                if (_list_player[o] != null && min < _list_player[o]._timeLeft)
                {
                    min = _list_player[o]._timeLeft;
                    idCus = o;
                }
            }

            if (idCus < _list_player.Count)
            {

                // Only the first slot that wants this item is served; the break below ends the
                // loop.
                for (int i = 0; i < 3; i++)
                {
                    if (_list_player[idCus].idFood[i] == idFood)
                    {
                        PlayerController player = _list_player[idCus];
                        player.idFood[i] = 0;
                        // Resets the customer's countdown reference to its current time left.
                        player.timeCout = player._timeLeft;
                        player.OrderSussuce(i, idFood);
                        OnAddScoreTopping();
                        if (player.isNoel)
                        {
                            PriceFood *= 2;
                        }
                        Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        GameObject Clone;
                        // Burgers 1 to 5 use List_Food indices 0 to 4, so idFood 3 spawns index 2;
                        // every other id uses index 5.
                        if (idFood <= 5)
                        {
                            Clone = Instantiate(FoodManage.instance.List_Food[(idFood - 1)], new Vector3(v3.x, v3.y, 0), Quaternion.identity) as GameObject;
                        }
                        else
                        {
                            Clone = Instantiate(FoodManage.instance.List_Food[5], new Vector3(v3.x, v3.y, 0), Quaternion.identity) as GameObject;
                        }
                        Clone.transform.SetParent(this.transform);
                        if (TutorialController.isTutorial)
                        {
                            // During the tutorial the clone is moved three levels up the hierarchy
                            // instead of staying under this slot.
                            Clone.transform.SetParent(this.transform.parent.parent.parent);
                        }
                        Clone.transform.localScale = Vector3.one;
                        // Id 9 is reparented to this slot's parent and placed at the slot's own
                        // local position.
                        if (idFood == 9)
                        {
                            Clone.transform.SetParent(this.transform.parent);
                            Clone.transform.localPosition = this.transform.localPosition;

                        }
                        // The clone flies to the menu child whose index matches the served slot.
                        Clone.GetComponent<MoveOrder1>()._target = player.MenuOrder.transform.GetChild(i);
                        if (this.transform.Find("BurgerSpine") != null)
                        {
                            this.transform.Find("BurgerSpine").gameObject.SetActive(false);
                        }
                        else if (this.transform.Find("GlassSpine") != null)
                        {
                            // Restarts the glass and machine animations, named from the current
                            // soda and cola upgrade levels.
                            glassSpine.startingAnimation = "coca" + GameSetting.SodaUp;
                            machineSpine.startingAnimation = "" + GameSetting.CokeUp;
                            if (GameConstan.fastCooking)
                            {
                                glassSpine.timeScale = DragButton.TimeSpineGlass * 2;
                            }
                            else
                            {
                                glassSpine.timeScale = DragButton.TimeSpineGlass;
                            }
                            glassSpine.Initialize(true);
                            machineSpine.Initialize(true);

                            GameObject ClockSoda = this.transform.Find("Clock").gameObject;
                            ClockSoda.SetActive(true);
                            // Starts the refill clock; fast cooking halves its time and doubles
                            // the glass animation speed.
                            ClockSoda.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda;
                            if (GameConstan.fastCooking)
                            {
                                ClockSoda.GetComponent<TimeCooking>()._timeNum = GameSetting.TimeSoda / 2;
                            }

                        }


                        // When all three slots are empty the order is complete, and the
                        // "PlayerDone" tag stops this customer from matching later taps.
                        if (player.idFood[0] == 0 && player.idFood[1] == 0 && player.idFood[2] == 0)
                        {
                            player.OrderDone();
                            _list_player[idCus].tag = "PlayerDone";
                        }
                        CaculatorCoins();
                        switch (_listFoodOrder)
                        {
                            case ListFood.BurgerOrder:
                                // Combo tutorial on level 3 with one customer: serving the burger
                                // moves step 12 to 13, then 13 to 20.
                                if ((TutorialController.HasTutorial("TutorialCombo")) && GameManage.instance.CountCus == 1 && GameSetting.Num_Levels == 3 && TutorialController.CurrentStep == 12)
                                {
                                    TutorialController.instance.SetStep(13);
                                }
                                else if ((TutorialController.HasTutorial("TutorialCombo")) && GameManage.instance.CountCus == 1 && GameSetting.Num_Levels == 3 && TutorialController.CurrentStep == 13)
                                {
                                    TutorialController.instance.SetStep(20);
                                }
                                // Frees this dish's pan entry so it can be cooked again.
                                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                                idFood = 0;
                                if (TutorialController.isTutorial)
                                {
                                    if (GameSetting.Num_Levels == 1)
                                    {
                                        Manage.ListDish_Bugger[0].GetComponent<DragOderFood>().idFood = 0;
                                    }
                                }
                                AchievementControl.AchievementServeBurgers();
                                break;
                            case ListFood.Coke:
                                idFood = 0;
                                if ((TutorialController.HasTutorial("TutorialCombo")) && GameManage.instance.CountCus == 1 && GameSetting.Num_Levels == 3 && TutorialController.CurrentStep == 20)
                                {
                                    // CallCombo returns early at this tutorial step, so only the
                                    // step change to 21 has an effect here.
                                    CallCombo(_list_player[idCus].gameObject, 3);
                                    TutorialController.instance.SetStep(21);
                                }
                                break;
                        }
                        // Outside level 3, serving at tutorial step 4 hides the tutorial burger
                        // and ends the first-day tutorial.
                        if (TutorialController.isTutorial && GameSetting.Num_Levels != 3)
                        {
                            if (TutorialController.CurrentStep == 4)
                            {
                                FoodManage.instance.SpineBurger[0].gameObject.SetActive(false);
                                TutorialController.instance.FinishTutorialDay1();
                            }
                        }
                        break;
                    }
                }
                // Splits the earnings into base coins and the boost share; a served item worth 20
                // under double coins adds 10 to each counter.
                GameSetting.numCoinFood += PriceFood / doubleCoin;
                GameSetting.numDoubleCoin += (PriceFood - PriceFood / doubleCoin);
                // A serve after the combo window has passed starts a new chain at 1; otherwise the
                // chain grows and popups spawn at 3, 4 and 5.
                if ((GameManage.coutTimeCombo > GameSetting.timeCoutCombo) && GameManage.coutCombo > 0)
                {
                    GameManage.coutCombo = 1;
                }
                else if ((GameManage.coutTimeCombo <= GameSetting.timeCoutCombo) || GameManage.coutCombo == 0)
                {
                    GameManage.coutCombo += 1;
                    // phat Combo moi

                    if (GameManage.coutCombo == 3)
                    {
                        // popup combo

                        CallCombo(_list_player[idCus].gameObject, 3);
                    }
                    else if (GameManage.coutCombo == 4)
                    {
                        // popup combo
                        ComboController combocontroller = FindObjectOfType<ComboController>();
                        // At combo 4 the coin count of one existing combo popup is cleared before
                        // the new one spawns.
                        if(combocontroller){
                           
                            combocontroller.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {
                        // popup combo
                        TopBar.instance.ResetCombo();
                        // At combo 5 the top bar combo is reset and every existing combo popup's
                        // coins are cleared.
                        ComboController[] combocontroller = FindObjectsOfType<ComboController>();
                        if(combocontroller.Length > 0){
                            for (int i = 0; i < combocontroller.Length; i++)
                            {

                                combocontroller[i].numberCoins = 0;
                            }
                        }
                        CallCombo(_list_player[idCus].gameObject, 5);
                    }


                }
                else
                {
                    GameManage.coutCombo = 0;
                }
                // Each serve restarts the combo window timer.
                GameManage.coutTimeCombo = 0;
                _list_player.Clear();
            }
        }
        else
        {
            // With no customer for this item, a first tap (or one after a pause) only resets the
            // timer; a second tap within 0.5 s reaches the trash logic.
            if (timeTap >= 0.5f)
            {
                timeTap = 0;
                Debug.LogError("time tap ");
                return;
            }
            //// Xoa Burger
            if (this.transform.Find("BurgerSpine") != null)
            {
                Debug.LogErrorFormat("TutorialController isTutorial {0} | TutorialController.CurrentStep {1} ", TutorialController.isTutorial, TutorialController.CurrentStep);
                // The burger cannot be trashed at tutorial step 4.
                if (TutorialController.isTutorial && TutorialController.CurrentStep == 4)
                    return;
                // thu rac xoa di`
                idFood = 0;
                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                this.transform.Find("BurgerSpine").gameObject.SetActive(false);
                FoodManage.instance.Trash.freeze = false;
                FoodManage.instance.Trash.startingAnimation = "Bin";
                FoodManage.instance.Trash.Initialize(true);
                SoundManager.instance.SoundRecycleBin();
                // In endless mode any trashed burger loses the game at once, and the trash counter
                // is skipped.
                if (GameSetting.isEndlessLv)
                {
                    GameSetting.typeError = GameSetting.TypeError.NoTrash;
                    TopBar.instance.CallGameLostEndless();
                    return;
                }
                else
                {
                    
                    Debug.LogError("HasKey TrashKey : " + PlayerPrefs.HasKey("TutorialTrash"));
                    // Once the trash tutorial has been shown, trashing loses the game only on
                    // levels where LevelNoTrash is true; before that, the tutorial is shown
                    // instead.
                    if (PlayerPrefs.HasKey("TutorialTrash"))
                    {
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                    }
                    else
                    {
                        
                         Debug.LogError("CallTutorialTrash");
                        TopBar.instance.CallTutorialTrash();
                    }
                }
                SupportTracking.item_trash++;
            }
        }
    }

    /// <summary>
    /// Adds the final price, including any boost and holiday doubling, to the level's coins and
    /// refreshes the coin progress bar.
    /// </summary>
    void CaculatorCoins()
    {
        GameSetting.Current_Coins += PriceFood;
        TopBar.instance.updateProgressCoin();
    }

    /// <summary>
    /// Spawns a combo popup beside the customer only on coin levels, and never at combo tutorial
    /// step 20.
    /// </summary>
    void CallCombo(GameObject g, int number)
    {
        if ((TutorialController.HasTutorial("TutorialCombo")) && GameManage.instance.CountCus == 1 && GameSetting.Num_Levels == 3 && TutorialController.CurrentStep == 20)
        {
            return;
        }
        if (GameSetting.LevelCoin())
        {
            // The popup goes under the customer's parent at the customer's local position, so it
            // appears at that spot in the same layout.
            GameObject comboObj = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            comboObj.transform.parent = g.transform.parent;
            comboObj.transform.localScale = Vector3.one;
            comboObj.transform.localPosition = g.transform.localPosition;
            comboObj.GetComponent<ComboController>().numberCombo = number;
            comboObj.SetActive(true);
        }
    }
    void CallRewardGemEndless()
    {
    }
    /// <summary>
    /// Delayed popup that spawns only if the combo count still equals number after the wait, so a
    /// chain that moved on shows nothing.
    /// </summary>
    IEnumerator comboStar(GameObject g, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            GameObject comboObj = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            comboObj.transform.parent = g.transform.parent;
            comboObj.transform.localScale = Vector3.one;
            comboObj.transform.localPosition = g.transform.localPosition;
            comboObj.GetComponent<ComboController>().numberCombo = number;
            comboObj.SetActive(true);
        }
    }


    /// <summary>
    /// Marks the fried slot with this object's Fried index as filled, shows the slot image, gives
    /// it id 9 and resets the machine state.
    /// </summary>
    void updateMachine()
    {
        int num = this.gameObject.GetComponent<Fried>().index;
        Manage.List_Fried["Fried" + num] = 1;
        this.gameObject.GetComponent<Image>().enabled = true;
        idFood = 9;
        Manage.StateMachine["Machine"] = 0;
    }
    void SubCoinRecycleBin()
    {
        // Shows a "-3" bonus label on the recycle bin.
        GameObject Subcoin = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        Subcoin.transform.parent = Manage.RecycleBin.transform;
        Subcoin.transform.localScale = Vector3.one;
        Subcoin.transform.localPosition = Vector3.zero;
        Subcoin.GetComponent<BonusController>().textCoin.text = "-" + 3;
        Subcoin.SetActive(true);
        // The progress bar is refreshed for every finish state except 3, 4 and 10.
        switch (GameSetting.isFinish)
        {
            case 0:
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
            case 3:
            case 4:
            case 10:

                break;
        }
        // The bin counter grows by 3 only while the level still has coins.
        if (GameSetting.Current_Coins > 0)
            GameSetting.numCoinBin += 3;
    }
    void OnAddScoreTopping()
    {
        // Ids 2 to 5 have toppings and count toward the topping achievement; the plain burger and
        // soda do not.
        if (idFood == 2 || idFood == 3 || idFood == 4 || idFood == 5)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }
}
