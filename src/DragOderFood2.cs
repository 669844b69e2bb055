/*
 * Handles taps on a serving slot (a donut plate, a coffee glass or a donut-hole fryer) and hands
 * the food it holds to a waiting customer. On a tap it prices the item from DonutData and finds
 * customers tagged "Player" whose order contains it. It serves the one with the most time left: it
 * clears that order slot, flies a food object to the order menu, resets the slot and adds coins
 * and combo progress. A tap on an empty coffee glass is passed to a filled glass of the upgraded
 * machine. When no customer wants a donut, a second tap within half a second throws it in the
 * trash. Progress is kept in static counters on GameManage and GameSetting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Spine.Unity;
using UnityEngine.UI;

/// <summary>
/// The UI event system calls OnPointerDown through IPointerDownHandler, and buttons can reach the
/// same path through ClickButton.
/// </summary>
public class DragOderFood2 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// The slot kind picks which reset runs after a serve, and whether an empty tap is forwarded to
    /// other coffee glasses.
    /// </summary>
    public enum ListFood
    {
        DonutOrder,
        Coffe,
        DonutHoles
    };
    public ListFood _listFoodOrder;
    /// <summary>
    /// Zero means the slot is empty. Values 1 to 10 are donut variants, 11 is donut holes and 12 is
    /// coffee, as the price switch in OnPointerDown reads them.
    /// </summary>
    public int idFood;
    public int PanSucsageID;
    /// <summary>
    /// Builds the "Bugger" + PanMeatID key in SetState_ListDish_Bugger, which is set to 0 when this
    /// plate is served or trashed.
    /// </summary>
    public int PanMeatID;

    public SkeletonGraphic coffeSpine;
    /// <summary>
    /// Scratch list of matching customers, filled by each serving tap and cleared at its end.
    /// </summary>
    public List<PlayerController> _list_player;

    /// <summary>
    /// Despite its name, this ends up holding the largest _timeLeft seen while choosing a customer.
    /// </summary>
    float min = 0;
    int idCus;
    protected GameManage _manage;

    /// <summary>
    /// Seconds since the last reset; it lets a quick second tap trash an unwanted donut.
    /// </summary>
    float timeTap = 0;
    protected int PriceFood;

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

    /// <summary>
    /// Never assigned, so ClickButton passes null; OnPointerDown never reads its argument.
    /// </summary>
    PointerEventData eventDataNull;

    public void ClickButton()
    {
        OnPointerDown(eventDataNull);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // An empty coffee glass forwards the tap to the first filled glass among the machine's
        // clocks: two at upgrade level 2, three at level 3. At other levels nothing happens.
        if (_listFoodOrder == ListFood.Coffe && idFood == 0)
        {
            if (DonutData.CoffeMachineUp == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood2>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood2>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood2>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood2>().ClickButton();
                }
            }
            else if (DonutData.CoffeMachineUp == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood2>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood2>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood2>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood2>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood2>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood2>().ClickButton();
                }
            }
        }
        else if (idFood != 0)
        {
            // With double coins on, every price below is doubled before any other bonus.
            int double_coin = 1;
            if (GameConstan.doubleCoin)
            {
                double_coin = 2;
            }

            SoundManager.instance.Sound_TapFood();
            // Prices stack a base and its toppings; for example, id 3 costs PriceVanilla +
            // PriceChocolateIcing + PriceSwirl.
            switch (idFood)
            {
                case 1:
                    PriceFood = DonutData.PriceVanilla;
                    break;
                case 2:
                    PriceFood = DonutData.PriceVanilla + DonutData.PriceChocolateIcing;
                    break;
                case 3:
                    PriceFood = DonutData.PriceVanilla + DonutData.PriceChocolateIcing + DonutData.PriceSwirl;
                    break;
                case 4:
                    PriceFood = DonutData.PriceVanilla + DonutData.PriceSugar;
                    break;
                case 5:
                    PriceFood = DonutData.PriceVanilla + DonutData.PriceSugar + DonutData.PriceJelly;
                    break;
                case 6:
                    PriceFood = DonutData.PriceChocolate;
                    break;
                case 7:
                    PriceFood = DonutData.PriceChocolate + DonutData.PriceChocolateIcing;
                    break;
                case 8:
                    PriceFood = DonutData.PriceChocolate + DonutData.PriceChocolateIcing + DonutData.PriceSwirl;
                    break;
                case 9:
                    PriceFood = DonutData.PriceChocolate + DonutData.PriceSugar;
                    break;
                case 10:
                    PriceFood = DonutData.PriceChocolate + DonutData.PriceSugar + DonutData.PriceJelly;
                    break;
                case 11:
                    PriceFood = DonutData.PriceHole;
                    break;
                case 12:
                    PriceFood = DonutData.PriceCoffe;
                    break;

            }
            PriceFood *= double_coin;
            idCus = 0;
            min = 0;
            // Each customer is added at most once, because the break stops at its first matching
            // slot. Customers retagged "PlayerDone" are skipped.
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
                // Picks the customer with the most time left; ties keep the earlier one. With
                // _timeLeft values 5, 12 and 8, idCus becomes 1. If no value is above 0, idCus
                // stays 0.
                for (int k = 0; k < _list_player.Count; k++)
                {
                    if (_list_player[k] != null)
                    {
                        if (min < _list_player[k]._timeLeft)
                        {
                            min = _list_player[k]._timeLeft;
                            idCus = k;
                        }
                    }
                }

                // Only the first order slot holding this food is filled; the break at the end of
                // this block stops the loop.
                for (int l = 0; l < _list_player[idCus].idFood.Length; l++)
                {
                    if (_list_player[idCus].idFood[l] == idFood)
                    {
                        _list_player[idCus].idFood[l] = 0;
                        _list_player[idCus].timeCout = (_list_player[idCus]._timeLeft);
                        _list_player[idCus].OrderSussuce(l, idFood);
                        OnAddScoreTopping();
                        // The Noel bonus doubles again after double coins: a base of 10 becomes
                        // 20, then 40.
                        if (_list_player[idCus].isNoel)
                        {
                            PriceFood *= 2;
                        }

                        // The flying food starts under the pointer. Prefab 1 is used for donuts, 2
                        // for holes and 0 for coffee.
                        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        GameObject food;
                        if (idFood < 11)
                        {
                            food = Instantiate(FoodManage2.instance.List_Food[1], new Vector3(mousePos.x, mousePos.y, 0.0f), Quaternion.identity);
                        }
                        else if (idFood == 11)
                        {
                            food = Instantiate(FoodManage2.instance.List_Food[2], new Vector3(mousePos.x, mousePos.y, 0.0f), Quaternion.identity);
                        }
                        else
                        {
                            food = Instantiate(FoodManage2.instance.List_Food[0], new Vector3(mousePos.x, mousePos.y, 0.0f), Quaternion.identity);
                        }
                        // The object is parented before its scale is reset so it keeps unit local
                        // scale. Holes are moved under the slot's parent at the slot's position.
                        food.transform.SetParent(transform);
                        if (TutorialRes3.isTutorial)
                        {
                            food.transform.SetParent(transform.parent.parent.parent);
                        }
                        food.transform.localScale = Vector3.one;
                        if (idFood == 11)
                        {
                            food.transform.SetParent(transform.parent);
                            food.transform.localPosition = transform.localPosition;
                        }

                        food.GetComponent<MoveOrder3>().idFood = idFood;
                        // The order slot index l selects the matching child of the customer's
                        // MenuOrder as the flight target.
                        food.GetComponent<MoveOrder3>()._target = _list_player[idCus].MenuOrder.transform.GetChild(l);
                        // At tutorial step 4 the first dish is emptied as well, so the tutorial
                        // plate is cleared too.
                        if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 4)
                        {
                            Manage.ListDish_Bugger[0].GetComponent<DragOderFood2>().idFood = 0;
                            Manage.ListDish_Bugger[0].transform.Find("DonutSpine").gameObject.SetActive(false);
                        }

                        // The slot kind is found by child name, checked in this order. A plate
                        // hides its donut. A glass restarts its brewing animation and clock; fast
                        // cooking doubles the animation speed and halves the time. A fryer frees
                        // its List_Fried entry and hides itself.
                        if (transform.Find("DonutSpine") != null)
                        {
                            transform.Find("DonutSpine").gameObject.SetActive(false);
                        }

                        else if (transform.Find("Glass") != null)
                        {
                            coffeSpine.startingAnimation = "animation" + DonutData.CoffeUp;
                            if (GameConstan.fastCooking)
                                coffeSpine.timeScale = DragButton2.timeGlass * 2;
                            else
                                coffeSpine.timeScale = DragButton2.timeGlass;
                            coffeSpine.Initialize(true);
                            GameObject g = transform.Find("Clock").gameObject;
                            g.SetActive(true);
                            g.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe;
                            if (GameConstan.fastCooking)
                                g.GetComponent<TimeCooking2>()._timeNum = DonutData.TimeCoffe / 2f;
                        }
                        else if (idFood == 11)
                        {
                            int index = this.gameObject.GetComponent<Fried>().index;
                            Manage.List_Fried["Fried" + index] = 0;
                            this.gameObject.SetActive(false);
                            idFood = 0;
                            food.transform.SetParent(transform.parent.parent);
                        }

                        // When all three order slots are zero the customer finishes. The new tag
                        // drops it from later candidate searches.
                        if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                        {
                            _list_player[idCus].OrderDone();
							_list_player[idCus].tag = "PlayerDone";                           
                        }
                        // Each kind adds PriceFood to the coins and marks the slot empty by
                        // setting idFood to 0. A plate also frees its dish state.
                        switch (_listFoodOrder)
                        {
                            case ListFood.DonutOrder:
                                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;

                                CaculatorCoins();
                                idFood = 0;
                                AchievementControl.AchievementServeDonut();

                                if (TutorialRes3.isTutorial)
                                {
                                    Manage.Round_Pan[0].GetComponent<DragButton2>().MeatCompletel = false;
                                }
                                break;
                            case ListFood.Coffe:
                                CaculatorCoins();
                                idFood = 0;
                                break;
                            case ListFood.DonutHoles:
                                CaculatorCoins();
                                idFood = 0;
                                break;

                        }
                        if (TutorialRes3.isTutorial)
                        {
                            TutorialRes3.instance.FinishTutorial("TutorialDay1Res3");
                        }

                        break;
                    }
                }

                // The stats split the earnings into a base part and a doubled part. With double
                // coins, 20 coins gives 10 to numCoinFood and 10 to numDoubleCoin. Without double
                // coins, all of it goes to numCoinFood.
                GameSetting.numCoinFood += PriceFood / double_coin;
                GameSetting.numDoubleCoin += PriceFood - PriceFood / double_coin;

                // A serve after more than timeCoutCombo while a combo is running starts over at 1.
                // Otherwise the counter goes up, and counts 3, 4 and 5 show a combo popup over the
                // customer.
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
                        // At 4, the coin count of an existing combo popup is reset before the new
                        // one appears.
                        ComboController comboCheck = FindObjectOfType<ComboController>();
                        if (comboCheck)
                        {
                            comboCheck.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {
                        // At 5, the top bar combo and every popup's coin count are reset.
                        TopBar.instance.ResetCombo();
                        ComboController[] comboCheck = FindObjectsOfType<ComboController>();
                        if (comboCheck.Length > 0)
                        {

                            for (int i = 0; i < comboCheck.Length; i++)
                            {
                                comboCheck[i].numberCoins = 0;
                            }
                        }
                        CallCombo(_list_player[idCus].gameObject, 5);
                    }
                }
                else
                {
                    GameManage.coutCombo = 0;
                }

                // Reset to zero after every serve that found a customer.
                GameManage.coutTimeCombo = 0;

                _list_player.Clear();
            }
            else if (timeTap >= 0.5f)
            {
                timeTap = 0;
            }
            else if (transform.Find("DonutSpine") != null)
            {
                if (TutorialRes3.isTutorial)
                {
                    return;
                }

                idFood = 0;
                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                transform.Find("DonutSpine").gameObject.SetActive(false);
                SoundManager.instance.SoundRecycleBin();
                // In endless mode trashing loses the game at once with the NoTrash error, and the
                // trash counter is not raised.
                if (GameSetting.isEndlessLv)
                {
                    GameSetting.typeError = GameSetting.TypeError.NoTrash;
                    TopBar.instance.CallGameLostEndless();
                    return;
                }
                else
                {
                    // The first trash shows the trash tutorial. After the "TutorialTrash" key
                    // exists, levels where LevelNoTrash is true end in a loss.
                    if (PlayerPrefs.HasKey("TutorialTrash"))
                    {
                        if (GameSetting.LevelNoTrash())
                            TopBar.instance.CallGameLost();
                    }
                    else
                    {
                        TopBar.instance.CallTutorialTrash();
                    }
                }
                SupportTracking.item_trash++;
            }
        }
    }

    /// <summary>
    /// Adds the final price, with all multipliers, to the current coins and refreshes the top bar
    /// progress.
    /// </summary>
    void CaculatorCoins()
    {
        GameSetting.Current_Coins += PriceFood;
        TopBar.instance.updateProgressCoin();
    }

    /// <summary>
    /// Shows combo popups only on levels where LevelCoin is true. The popup is placed at the
    /// customer's local position under the same parent.
    /// </summary>
    void CallCombo(GameObject g, int number)
    {
        if (!GameSetting.LevelCoin()) return;
        GameObject m = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
        m.transform.parent = g.transform.parent;
        m.transform.localScale = Vector3.one;
        m.transform.localPosition = g.transform.localPosition;
        m.GetComponent<ComboController>().numberCombo = number;
        m.SetActive(true);

    }

    /// <summary>
    /// Waits the given time, then shows the combo popup only if the combo counter still equals
    /// number.
    /// </summary>
    IEnumerator comboStar(GameObject g, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            GameObject m = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            m.transform.parent = g.transform.parent;
            m.transform.localScale = Vector3.one;
            m.transform.localPosition = g.transform.localPosition;
            m.GetComponent<ComboController>().numberCombo = number;
            m.SetActive(true);
        }

    }

    /// <summary>
    /// Shows a "-3" bonus label on the recycle bin and refreshes coin progress for the listed
    /// isFinish values. numCoinBin grows by 3 only while coins are above zero.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject go = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        go.transform.parent = Manage.RecycleBin.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<BonusController>().textCoin.text = "-" + 3;
        go.SetActive(true);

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
        }

        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    /// <summary>
    /// Only topped donuts count toward the topping goal. Plain vanilla (1), plain chocolate (6),
    /// holes (11) and coffee (12) are left out.
    /// </summary>
    void OnAddScoreTopping()
    {
        if (idFood != 1 && idFood != 6 && idFood != 11 && idFood != 12)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }

}
