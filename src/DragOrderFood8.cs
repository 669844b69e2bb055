/*
 * Handles taps on a prepared food slot. A tap serves the slot's food to a waiting customer who
 * ordered it, and a quick second tap with no such customer throws the food away. A serve prices
 * the item from CakeShopData and picks the matching customer with the most time left. It then
 * clears that order entry, sends a flying food object to the customer's menu, resets the slot's
 * spine or cream machine, frees the dish entry in GameManage, credits coins and advances the
 * static combo counter in GameManage. An empty cream slot passes its tap to a filled cream slot
 * through ClickButton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Spine.Unity;

public class DragOrderFood8 : MonoBehaviour, IPointerDownHandler
{
    #region Variable
    /// <summary>
    /// Chooses how the slot is freed after a serve: cake and canolli slots clear a dish entry in
    /// GameManage, while cream slots only credit coins.
    /// </summary>
    public ListFood _listFoodOrder;
    /// <summary>
    /// Item held by this slot, where 0 means empty; the price switch and prefab choice treat 1–12
    /// as cakes, 13 as canolli and 14 as cream.
    /// </summary>
    public int idFood;
    /// <summary>
    /// Suffix of the "Bugger" key in Manage.SetState_ListDish_Bugger, which is set to 0 when this
    /// slot's cake leaves, whether served or trashed.
    /// </summary>
    public int DishCakeID;
    public int DishCanolliID;
    /// <summary>
    /// Cream machine animation, restarted when a cream is served from a slot that has a "Glass"
    /// child.
    /// </summary>
    public SkeletonGraphic CreamSpine;

    /// <summary>
    /// Scratch list of candidate customers, rebuilt on each serve and cleared afterwards; Start
    /// replaces it with a fresh list.
    /// </summary>
    public List<PlayerController> _list_player;

    /// <summary>
    /// Despite its name, this holds the largest _timeLeft seen while the customer is chosen.
    /// </summary>
    private float min = 0;
    private int idCus;
    #endregion

    #region variables
    protected GameManage _manage;
    /// <summary>
    /// Price of the current serve, multiplied for double coin and for Noel customers before it is
    /// credited.
    /// </summary>
    protected int PriceFood;
    #endregion
    private void Start()
    {
        _list_player = new List<PlayerController>();
    }

    #region properties
    /// <summary>
    /// Looks up GameManage on the object tagged "GameController" on first use and caches it for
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
    #endregion

    /// <summary>
    /// Seconds since the double-tap window last restarted; Update adds each frame's delta time.
    /// </summary>
    float timeTap = 0f;
    /// <summary>
    /// Never assigned, so ClickButton passes null, which works because OnPointerDown never reads
    /// its argument.
    /// </summary>
    private PointerEventData eventDataNull;

    void Update()
    {
        timeTap += Time.deltaTime;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        SoundManager.instance.Sound_TapFood();

        // Empty cream slot: the tap goes to the first clock slot that holds a cream, checking two
        // slots at machine upgrade 2 and three at upgrade 3. Other upgrade levels do nothing.
        if (_listFoodOrder == ListFood.Cream && idFood == 0)
        {
            if (CakeShopData.CreamMachineUp == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood8>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood8>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood8>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood8>().ClickButton();
                }
            }
            else if (CakeShopData.CreamMachineUp == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood8>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood8>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood8>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood8>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood8>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood8>().ClickButton();
                }
            }
            return;
        }

        if (idFood == 0) return;

        int multiDouble = 1;
        if (GameConstan.doubleCoin)
        {
            multiDouble = 2;
        }

        // Price is a sum of ingredient prices: ids 1–9 add three, ids 10–12 add two, and ids 13
        // and 14 use one price each. Any other id leaves PriceFood at its previous value.
        switch (idFood)
        {
            case 1:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceStrawBerry + CakeShopData.PricePink;
                break;
            case 2:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceChocolateFlake + CakeShopData.PricePink;
                break;
            case 3:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceStrawBerry + CakeShopData.PriceChocolateIcing;
                break;
            case 4:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceChocolateFlake + CakeShopData.PriceChocolateIcing;
                break;
            case 5:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceStrawBerry + CakeShopData.PriceWhite;
                break;
            case 6:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceChocolateFlake + CakeShopData.PriceWhite;
                break;
            case 7:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PricePink + CakeShopData.PriceBlueBurry;
                break;
            case 8:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceChocolateIcing + CakeShopData.PriceBlueBurry;
                break;
            case 9:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceWhite + CakeShopData.PriceBlueBurry;
                break;
            case 10:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PricePink;
                break;
            case 11:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceChocolateIcing;
                break;
            case 12:
                PriceFood = CakeShopData.PriceVanilla + CakeShopData.PriceWhite;
                break;
            case 13:
                PriceFood = CakeShopData.PriceCanolli;
                SoundManager.instance.SoundDrinkClick();
                break;
            case 14:
                PriceFood = CakeShopData.PriceCream;
                break;
            default:
                break;
        }
        // With double coin on, a 12-coin cake becomes 24 here.
        PriceFood = PriceFood * multiDouble;

        idCus = 0;
        min = 0;

        // A customer is a candidate when one of its first three order entries equals idFood and it
        // still has the tag "Player"; the break keeps it from being added twice.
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
            // Picks the candidate with the most _timeLeft and keeps the earlier one on ties.
            // Because min starts at 0, index 0 is used when no candidate has positive time, and
            // null entries are skipped.
            for (int i = 0; i < _list_player.Count; i++)
            {
                if (_list_player[i] != null && min < _list_player[i]._timeLeft)
                {
                    min = _list_player[i]._timeLeft;
                    idCus = i;
                }
            }

            if (idCus < _list_player.Count)
            {
                for (int k = 0; k < _list_player[idCus].idFood.Length; k++)
                {
                    // Only the first order entry matching idFood is filled.
                    if (_list_player[idCus].idFood[k] == idFood)
                    {
                        PlayerController playCtr = _list_player[idCus];

                        playCtr.idFood[k] = 0;

                        playCtr.timeCout = playCtr._timeLeft;
                        playCtr.OrderSussuce(k, idFood);

                        OnAddScoreTopping();

                        // Noel doubling comes after the double-coin multiply, so a 10-coin cake
                        // becomes 40 with both.
                        if(playCtr.isNoel)
                        {
                            PriceFood = PriceFood * 2;
                        }
                        // The flying food starts at the tap point in world space, with z set to 0.
                        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        GameObject Obj;
                        // Prefab choice: index 0 for ids below 13, with numCake telling the image
                        // which cake it is; index 1 for canolli; index 2 for any higher id.
                        if (idFood < 13)
                        {
                            Obj = Instantiate(FoodManager8.intance.List_Food[0], new Vector3(touchPosition.x, touchPosition.y, 0), Quaternion.identity);
                            Obj.GetComponent<CakeImage>().numCake = idFood;
                        }
                        else
                        if (idFood == 13)
                        {
                            Obj = Instantiate(FoodManager8.intance.List_Food[1], new Vector3(touchPosition.x, touchPosition.y, 0), Quaternion.identity);
                        }
                        else
                        {
                            Obj = Instantiate(FoodManager8.intance.List_Food[2], new Vector3(touchPosition.x, touchPosition.y, 0), Quaternion.identity);
                        }
                        Obj.transform.SetParent(transform);

                        if (TutorialRes8.isTutorial)
                        {
                            // During the tutorial the food is parented three levels up instead of
                            // to this slot.
                            Obj.transform.SetParent(transform.parent.parent.parent);
                        }
                        Obj.transform.localScale = Vector3.one;

                        // The food flies to child k of the customer's menu, the same entry that
                        // was just cleared.
                        Obj.GetComponent<MoveOrder8>()._target = _list_player[idCus].MenuOrder.transform.GetChild(k);
                        //Remove Food


                        if (transform.Find("CakeSpine") != null)
                        {
                            // Only the first of the CakeSpine, CanolliSpine or Glass children
                            // found is reset.
                            transform.Find("CakeSpine").gameObject.SetActive(false);
                        }
                        else if (transform.Find("CanolliSpine") != null)
                        {
                            transform.Find("CanolliSpine").gameObject.SetActive(false);
                        }
                        else if (transform.Find("Glass") != null)
                        {
                            //ResetCream
                            CreamSpine.startingAnimation = "icecream_" + CakeShopData.CreamUp;
                            // The cream animation name comes from the current CreamUp level, and
                            // the animation plays once.
                            CreamSpine.startingLoop = false;
                            if (GameConstan.fastCooking)
                            {
                                // Fast cooking doubles the animation speed and halves the clock
                                // time below, so that both stay in step.
                                CreamSpine.timeScale = DragButton8.timeCream * 2;
                            }
                            else
                            {
                                CreamSpine.timeScale = DragButton8.timeCream;
                            }
                            CreamSpine.Initialize(true);

                            // Reactivating the Clock child restarts the cream timer for this slot.
                            GameObject myClock = transform.Find("Clock").gameObject;
                            myClock.SetActive(true);
                            myClock.GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream;
                            if (GameConstan.fastCooking)
                            {
                                myClock.GetComponent<TimeCooking8>()._timeNum = CakeShopData.TimeCream / 2;
                            }
                        }

                        //check Dish
                        if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                        {
                            // All three order entries are now 0, so the order is finished; the
                            // "PlayerDone" tag keeps this customer out of the candidate search
                            // above.
                            _list_player[idCus].OrderDone();
                            _list_player[idCus].tag = "PlayerDone";
                        }

                        switch(_listFoodOrder)
                        {
                            case ListFood.CakeOrder:
                                // Setting the dish entry to 0 frees that cake dish.
                                Manage.SetState_ListDish_Bugger["Bugger" + DishCakeID] = 0;
                                CaculatorCoins();
                                // Clearing idFood after crediting makes later taps stop at the
                                // empty-slot check until the slot is filled again.
                                idFood = 0;

                                if (TutorialRes8.isTutorial)
                                {
                                    // In the tutorial the first cake spine is hidden and the
                                    // tutorial moves to step 5.
                                    FoodManager8.intance.cakeSpine[0].gameObject.SetActive(false);
                                    TutorialRes8.instance.SetStep(5);
                                }

                                AchievementControl.AchievementServeCakes();
                                break;
                            case ListFood.CanolliOrder:
                                Manage.SetState_ListDish_Hotdog["Hotdog" + DishCanolliID] = 0;
                                CaculatorCoins();
                                idFood = 0;
                                break;
                            case ListFood.Cream:                                
                                CaculatorCoins();
                                idFood = 0;
                                break;
                        }
                        break;
                    }
                }

                // Splits the credited price into base and double-coin bonus. A price of 24 with
                // multiDouble 2 adds 12 to each; with multiDouble 1 all of it goes to numCoinFood.
                // Any Noel doubling is included in both parts.
                GameSetting.numCoinFood += PriceFood / multiDouble;
                GameSetting.numDoubleCoin += PriceFood - (PriceFood / multiDouble);

                //Combo
                if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
                {
                    // The serve came after the combo window closed while a combo was running, so
                    // the chain restarts at 1.
                    GameManage.coutCombo = 1;
                }
                else
                if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
                {
                    // The serve is inside the window, or it is the first serve, so the combo
                    // grows. Values 3, 4 and 5 show a popup at the customer; for example, the
                    // third quick serve shows combo 3.
                    GameManage.coutCombo++;

                    if (GameManage.coutCombo == 3)
                    {
                        CallCombo(_list_player[idCus].gameObject, 3);
                    }
                    else
                    if (GameManage.coutCombo == 4)
                    {
                        // At combo 4 only one existing ComboController has its numberCoins zeroed;
                        // at combo 5 all of them are, and the top bar combo resets.
                        ComboController comboCTr = FindObjectOfType<ComboController>();
                        if (comboCTr)
                        {
                            comboCTr.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else
                    if (GameManage.coutCombo == 5)
                    {
                        TopBar.instance.ResetCombo();
                        ComboController[] combFindCTr = FindObjectsOfType<ComboController>();
                        if (combFindCTr.Length > 0)
                        {
                            for (int i = 0; i < combFindCTr.Length; i++)
                            {
                                combFindCTr[i].numberCoins = 0;
                            }
                        }
                        CallCombo(_list_player[idCus].gameObject, 5);
                    }
                }
                else
                {
                    GameManage.coutCombo = 0;
                }
                // The combo timer restarts on every serve.
                GameManage.coutTimeCombo = 0;

                // Cleared so that the next tap rebuilds the candidates from scratch.
                _list_player.Clear();
            }
        }
        else
        if(timeTap >= 0.5f)
        {
            // No customer wants this food. A tap after 0.5 s or more only restarts the window, so
            // only a second tap within 0.5 s reaches the trash branches; for example, taps 0.3 s
            // apart throw the food away.
            timeTap = 0;
        }
        else if (transform.Find("CakeSpine") != null)
        {
            // Trashing is blocked during the tutorial.
            if (TutorialRes8.isTutorial) return;

            idFood = 0;
            Manage.SetState_ListDish_Bugger["Bugger" + DishCakeID] = 0;
            transform.Find("CakeSpine").gameObject.SetActive(false);

            // In endless levels trashing loses the run at once with the NoTrash error, and the
            // trash counter and sound are skipped.
            if (GameSetting.isEndlessLv)
            {
                GameSetting.typeError = GameSetting.TypeError.NoTrash;
                TopBar.instance.CallGameLostEndless();
                return;
            }
            else
            if (PlayerPrefs.HasKey("TutorialTrash"))
            {
                // Once the "TutorialTrash" key exists, trashing ends the level only where
                // LevelNoTrash is true; before that, the trash tutorial is shown.
                if (GameSetting.LevelNoTrash())
                {
                    TopBar.instance.CallGameLost();
                }
            }
            else
            {
                TopBar.instance.CallTutorialTrash();
            }

            SupportTracking.item_trash++;

            SoundManager.instance.SoundRecycleBin();
        }
        else if (transform.Find("CanolliSpine") != null)
        {
            // Same rules as for cakes, applied to the canolli dish; a cream slot with a "Glass"
            // child has no trash branch, so taps with no customer only touch the timer.
            if (TutorialRes8.isTutorial) return;

            idFood = 0;
            Manage.SetState_ListDish_Hotdog["Hotdog" + DishCanolliID] = 0;
            transform.Find("CanolliSpine").gameObject.SetActive(false);
            if(GameSetting.isEndlessLv)
            {
                GameSetting.typeError = GameSetting.TypeError.NoTrash;
                TopBar.instance.CallGameLostEndless();
                return;
            }
            else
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

            SupportTracking.item_trash++;
            SoundManager.instance.SoundRecycleBin();
        }
    }

    private void CaculatorCoins()
    {
        // Called once per serve, after the price includes every multiplier.
        GameSetting.Current_Coins += PriceFood;
        TopBar.instance.updateProgressCoin();
    }

    public void ClickButton()
    {
        // Lets other slots run this slot's tap logic, as the cream forwarding above does.
        OnPointerDown(eventDataNull);
    }

    private IEnumerator comboStar(GameObject g, float time, int number)
    {
        // Waits the given time, then shows the combo only if the shared combo count still equals
        // number, so a combo that broke or advanced in the meantime shows nothing.
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            GameObject com = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            com.transform.parent = g.transform.parent;
            com.transform.localScale = Vector3.one;
            com.transform.localPosition = g.transform.localPosition;
            com.GetComponent<ComboController>().numberCombo = number;
            com.SetActive(true);
        }
    }

    private void CallCombo(GameObject g, int number)
    {
        // Combo popups appear only on coin levels, placed under the customer's parent at the
        // customer's local position.
        if (!GameSetting.LevelCoin()) return;

        GameObject com = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
        com.transform.parent = g.transform.parent;
        com.transform.localScale = Vector3.one;
        com.transform.localPosition = g.transform.localPosition;
        com.GetComponent<ComboController>().numberCombo = number;
        com.SetActive(true);
    }

    private void updateMachine()
    {
        // Marks the Fried entry for this object's Fried index as 1, shows the image, loads canolli
        // id 13 and sets the machine state to 0.
        int indexMachine = gameObject.GetComponent<Fried>().index;
        Manage.List_Fried["Fried" + indexMachine] = 1;
        gameObject.GetComponent<Image>().enabled = true;
        idFood = 13;
        Manage.StateMachine["Machine"] = 0;
    }

    private void SubCoinRecycleBin()
    {
        GameObject g;
        // Shows a "-3" bonus popup at the recycle bin, loaded from Resources at "Prefab/Bonus".
        g = Instantiate(Resources.Load("Prefab/Bonus") as GameObject, Vector3.one, Quaternion.identity);
        g.transform.parent = Manage.RecycleBin.transform;
        g.transform.localScale = Vector3.one;
        g.transform.localPosition = new Vector3(0, 0, 0);
        g.GetComponent<BonusController>().textCoin.text = "-" + 3;
        g.SetActive(true);
        // The coin bar is refreshed only for isFinish values 1, 2, 5, 6, 7, 8, 9 and 11.
        switch (GameSetting.isFinish)
        {
            case 1:
                TopBar.instance.updateProgressCoin();
                break;
            case 2:
                TopBar.instance.updateProgressCoin();
                break;
            case 5:
                TopBar.instance.updateProgressCoin();
                break;
            case 6:
                TopBar.instance.updateProgressCoin();
                break;
            case 7:
                TopBar.instance.updateProgressCoin();
                break;
            case 8:
                TopBar.instance.updateProgressCoin();
                break;
            case 9:
                TopBar.instance.updateProgressCoin();
                break;
            case 11:
                TopBar.instance.updateProgressCoin();
                break;
            default:
                break;
        }
        // Current_Coins itself is not changed here; numCoinBin grows by 3 only while coins are
        // above 0.
        if(GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    private void OnAddScoreTopping()
    {
        // Ids 1–9 are the items priced from three ingredients, and only they count toward the
        // topping achievement and daily goal.
        if (idFood < 10)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }

    /// <summary>
    /// Slot kinds that decide which dish entry a serve frees.
    /// </summary>
    public enum ListFood
    {
        CakeOrder,
        CanolliOrder,
        Cream
    };
}
