/*
 * Handles a tap on one serving slot (a sushi dish, soup pot or tea glass) that holds a finished
 * item. It prices the item held in idFood, finds the waiting customers whose orders contain that
 * id, and serves the one with the most time left. Serving clears that order slot, sends a flying
 * copy of the food to the customer's menu, resets the slot's visuals, credits coins and advances
 * the combo streak kept in static GameManage fields. When no customer wants the item, a second
 * quick tap throws sushi or soup away, which can end a level that forbids waste. Progress, coins
 * and tutorial state are shared through static GameSetting, GameManage and tutorial fields rather
 * than passed between methods.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.U2D;

/// <summary>
/// One instance sits on each serving slot. _listFoodOrder chooses which serving and trash branch
/// applies, and idFood holds what is on the slot.
/// </summary>
public class DragOderFood4 : MonoBehaviour, IPointerDownHandler
{
    public ListFood _listFoodOrder;
    public enum ListFood
    {
        Sushi, Soup, Tea
    }
    /// <summary>
    /// Id of the item on this slot, in the 1–35 scheme decoded in OnPointerDown; 0 means the slot
    /// is empty and taps are ignored.
    /// </summary>
    public int idFood;
    public int PanSucsageID;
    /// <summary>
    /// Suffix of the "Bugger" key in Manage.SetState_ListDish_Bugger that is set to 0 when this
    /// slot's sushi is served or thrown away.
    /// </summary>
    public int PanMeatID;
    public GameObject dish;
    public GameObject sushi;
    public GameObject wasabi;
    public GameObject ginger;
    public GameObject skeletonTea;
    /// <summary>
    /// Read through GetSPriteAtlas by upgrade level, so four atlases are expected: any level above
    /// 2 reads index 3.
    /// </summary>
    public SpriteAtlas[] spriteAtlasSushi;
    /// <summary>
    /// Scratch list of the customers that match the current tap; it is filled and cleared within a
    /// single OnPointerDown.
    /// </summary>
    public List<PlayerController> _list_player;
    /// <summary>
    /// min and idCus hold the best candidate during customer selection and are reset on every tap.
    /// </summary>
    float min = 0f;
    int idCus;
    protected GameManage _manage;
    /// <summary>
    /// Finds GameManage on the object tagged GameController on first use and caches it for later
    /// calls.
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
    /// <summary>
    /// Seconds since the last arming tap on an unwanted item; decides whether a tap is the second
    /// tap of a throw-away double tap.
    /// </summary>
    private float timeTap;
    protected int PriceFood;

    /// <summary>
    /// Only slots with a dish swap their dish, wasabi and ginger sprites to the upgraded art, so
    /// wasabi and ginger must be assigned whenever dish is.
    /// </summary>
    void Start()
    {
        if (dish)
        {
            dish.GetComponent<Image>().sprite = GetSPriteAtlas("dish-sushi", GameSetting.Dish_Bugger_Num);
            wasabi.GetComponent<Image>().sprite = GetSPriteAtlas("wasabi", GameSetting.WasabiUp);
            ginger.GetComponent<Image>().sprite = GetSPriteAtlas("ginger", GameSetting.GingerUp);
        }
        _list_player = new List<PlayerController>();
    }

    /// <summary>
    /// Grows every frame and is reset only by an arming tap, so it keeps growing through successful
    /// serves.
    /// </summary>
    void Update()
    {
        timeTap += Time.deltaTime;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // An empty slot does nothing, not even play the tap sound.
        if (idFood == 0)
            return;

        // pro is the coin multiplier. It is applied before Noel doubling and later used to split
        // the payout into base and bonus stats.
        int pro = 1;
        if (GameConstan.doubleCoin)
            pro = 2;
        SoundManager.instance.Sound_TapFood();

        // For sushi ids 1–32, read id − 1 as bits on top of rice: bit 0 seaweed, bits 1–2 the
        // filling (0 tuna, 1 salmon, 2 avocado, 3 tuna and avocado; with seaweed, salmon and avocado), bit 3 wasabi, bit 4 ginger.
        // Example: 26 → 25 = 11001b → rice, seaweed, tuna, wasabi, ginger. 33 is soup, 34 is soup
        // with onion, 35 is tea.
        switch (idFood)
        {
            case 1:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna;
                break;

            case 2:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceTuna;
                break;

            case 3:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSalmon;
                break;

            case 4:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon;
                break;
            case 5:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceAvocado;
                break;

            case 6:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceAvocado;
                break;

            case 7:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceAvocado;
                break;

            case 8:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceAvocado;
                break;

            case 9:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceWasabi;
                break;

            case 10:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceTuna + GameSetting.PriceWasabi;
                break;

            case 11:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSalmon + GameSetting.PriceWasabi;
                break;

            case 12:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceWasabi;
                break;

            case 13:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceAvocado + GameSetting.PriceWasabi;
                break;

            case 14:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceAvocado + GameSetting.PriceWasabi;
                break;

            case 15:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceAvocado + GameSetting.PriceWasabi;
                break;

            case 16:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceAvocado + GameSetting.PriceWasabi;
                break;

            case 17:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceGinger;
                break;

            case 18:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceTuna + GameSetting.PriceGinger;
                break;

            case 19:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSalmon + GameSetting.PriceGinger;
                break;

            case 20:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceGinger;
                break;

            case 21:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceAvocado + GameSetting.PriceGinger;
                break;

            case 22:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceAvocado + GameSetting.PriceGinger;
                break;

            case 23:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceAvocado + GameSetting.PriceGinger;
                break;

            case 24:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceAvocado + GameSetting.PriceGinger;
                break;

            case 25:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 26:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceTuna + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 27:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSalmon + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 28:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 29:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceAvocado + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 30:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceAvocado + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 31:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceTuna + GameSetting.PriceAvocado + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 32:
                PriceFood = GameSetting.PriceRice + GameSetting.PriceSeaWeed + GameSetting.PriceSalmon + GameSetting.PriceAvocado + GameSetting.PriceWasabi + GameSetting.PriceGinger;
                break;

            case 33:
                PriceFood = GameSetting.PriceSoup;
                break;

            case 34:
                PriceFood = GameSetting.PriceSoup + GameSetting.PriceOnion;
                break;

            case 35:
                PriceFood = GameSetting.PriceTea;
                // Tea also plays the drink sound on top of the tap sound.
                SoundManager.instance.SoundDrinkClick();
                break;

            // Any id outside 1–35 leaves PriceFood at the previous tap's value, because the field
            // is not reset here.
            default:
                break;
        }
        PriceFood = PriceFood * pro;
        idCus = 0;
        min = 0;

        // Collects every customer still tagged Player (served ones become PlayerDone) whose first
        // three order slots contain this id. The break keeps a customer who ordered the item twice
        // from being added twice.
        for (int i = 0; i < Manage._List_Player.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (Manage._List_Player[i].idFood[j] == idFood && Manage._List_Player[i].tag == "Player")
                {
                    _list_player.Add(Manage._List_Player[i]);
                    break;
                }
            }
        }
        if (_list_player.Count > 0)
        {
            // Picks the matching customer with the largest _timeLeft and keeps the first on ties;
            // times 4, 9 and 6 pick index 1. If no time is above 0, idCus stays 0.
            for (int i = 0; i < _list_player.Count; i++)
            {
                if (_list_player[i] != null && min < _list_player[i]._timeLeft)
                {
                    min = _list_player[i]._timeLeft;
                    idCus = i;
                }
            }

            // The chosen customer matched in one of its first three slots, so a slot j is found;
            // the break below serves only one copy.
            for(int j = 0; j < _list_player[idCus].idFood.Length; j++)
            {
                if (_list_player[idCus].idFood[j] == idFood)
                {
                    PlayerController t = _list_player[idCus];
                    t.idFood[j] = 0;
                    t.timeCout = t._timeLeft;
                    t.OrderSussuce(j, idFood);
                    OnAddScoreTopping();
                    // Noel customers double the price after the coin multiplier, so with
                    // doubleCoin a Noel serve pays four times the base price.
                    if (t.isNoel)
                        PriceFood = PriceFood * 2;

                    // The flying copy starts at the pointer's world position, flattened to z 0.
                    Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    GameObject m;
                    // Sushi uses prefab 3 and is told which roll to draw; 33 uses prefab 0, 34
                    // uses prefab 1, and anything else (tea) uses prefab 2.
                    if (idFood < 33)
                    {
                        m = Instantiate(FoodManage4.instance.List_Food[3], new Vector3(v.x, v.y, 0), Quaternion.identity);
                        m.GetComponent<SushiOrder>().numSushi = idFood;
                    }
                    else if (idFood == 33)
                    {
                        m = Instantiate(FoodManage4.instance.List_Food[0], new Vector3(v.x, v.y, 0), Quaternion.identity);
                    }
                    else if (idFood == 34)
                    {
                        m = Instantiate(FoodManage4.instance.List_Food[1], new Vector3(v.x, v.y, 0), Quaternion.identity);
                    }
                    else
                    {
                        m = Instantiate(FoodManage4.instance.List_Food[2], new Vector3(v.x, v.y, 0), Quaternion.identity);
                    }

                    m.transform.SetParent(gameObject.transform);

                    // In the tutorial the food is moved three levels up, and the first dish slot
                    // is emptied and hidden.
                    if (TutorialRes4.isTutorial)
                    {
                        m.transform.SetParent(gameObject.transform.parent.parent.parent);
                        TutorialRes4.instance.FinishTutorial("TutorialDay1Res4");
                        Manage.ListDish_Bugger[0].GetComponent<DragOderFood4>().idFood = 0;
                        Manage.Bugger[0].gameObject.SetActive(false);
                        Manage.Bugger[0].transform.GetChild(0).gameObject.SetActive(false);
                    }

                    // SetParent keeps the world scale by default, so the local scale is forced
                    // back to one after any reparenting.
                    m.transform.localScale = Vector3.one;

                    // Aiming at child j of the customer's MenuOrder sends the food to the order
                    // slot that was just cleared.
                    m.GetComponent<MoveOrder4>()._target = _list_player[idCus].MenuOrder.transform.GetChild(j);

                    // The child that exists tells the slot type. A Sushi child hides the dish
                    // parts, a Glass child starts the tea refill clock, and otherwise a soup slot
                    // frees its fried slot.
                    if (gameObject.transform.Find("Sushi") != null)
                    {
                        sushi.SetActive(false);
                        wasabi.SetActive(false);
                        ginger.SetActive(false);
                        dish.SetActive(false);

                    }
                    else if (gameObject.transform.Find("Glass") != null)
                    {
                        gameObject.transform.Find("Glass").GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("tea-empty", GameSetting.TeaUp);
                        GameObject g = gameObject.transform.Find("Clock").gameObject;
                        g.SetActive(true);
                        // Refill time is TimeTea, halved when fastCooking is on; 8 seconds becomes
                        // 4.
                        g.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea;
                        if (GameConstan.fastCooking)
                        {
                            g.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea / 2f;
                        }
                        skeletonTea.SetActive(true);
                    }
                    else if (idFood == 33 || idFood == 34)
                    {
                        int i = gameObject.GetComponent<SoupControl>().index;
                        Manage.List_Fried["Fried" + i] = 0;
                        gameObject.SetActive(false);
                        // Turning off this soup object would also hide the flying food while it is
                        // a child, so the food is moved to the grandparent.
                        m.transform.SetParent(gameObject.transform.parent.parent);
                    }
                    // The customer is finished only when all three order slots are 0; the tag
                    // change keeps it out of later matching.
                    if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                    {
                        _list_player[idCus].OrderDone();
                        _list_player[idCus].tag = "PlayerDone";
                    }
                    // Every type credits coins and sets idFood to 0, so the early return blocks a
                    // second serve. Sushi also frees its dish state and counts a served roll.
                    switch (_listFoodOrder)
                    {
                        case ListFood.Sushi:
                            Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;

                            CaculatorCoins();
                            idFood = 0;
                            AchievementControl.AchievementServeRolls();
                            
                            break;

                        case ListFood.Soup:

                            CaculatorCoins();
                            idFood = 0;
                            break;

                        case ListFood.Tea:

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
            // The stats split the payout into its base and doubled parts. Base 10 with doubleCoin
            // gives 20, and a Noel customer makes it 40, so numCoinFood and numDoubleCoin each
            // gain 20. With pro 1 the second gains 0.
            GameSetting.numCoinFood += (PriceFood / pro);
            GameSetting.numDoubleCoin += (PriceFood - (PriceFood / pro));
            // A serve after the combo window, with a streak running, restarts the count at 1. A
            // serve inside the window, or with no streak, extends it. Counts 3, 4 and 5 show a
            // combo badge over the customer.
            if(GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
            {
                GameManage.coutCombo = 1;
            }
            else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
            {
                GameManage.coutCombo += 1;
                if(GameManage.coutCombo == 3)
                {
                    CallCombo(_list_player[idCus].gameObject, 3);
                }
                else if(GameManage.coutCombo == 4)
                {
                    // Before badge 4, only the first badge found has its coins set to 0; at 5 the
                    // top bar combo is reset and every badge is set to 0.
                    ComboController combo = FindObjectOfType<ComboController>();
                    if (combo)
                    {
                        combo.numberCoins = 0;
                    }
                   
                    CallCombo(_list_player[idCus].gameObject, 4);
                }
                else if(GameManage.coutCombo == 5)
                {
                    TopBar.instance.ResetCombo();
                    ComboController[] combos = FindObjectsOfType<ComboController>();
                    if (combos.Length > 0)
                    {
                        for (int i = 0; i < combos.Length; i++)
                        {
                            combos[i].numberCoins = 0;
                        }
                    }
                    
                    CallCombo(_list_player[idCus].gameObject, 5);
                }
            }
            else
            {
                GameManage.coutCombo = 0;
            }
            // The combo timer is set to 0 after every serve, and the list is cleared so the next
            // tap starts empty.
            GameManage.coutTimeCombo = 0;
            _list_player.Clear();
        }
        else if(timeTap >= 0.5f)
        {
            timeTap = 0;
        }
        else
        {
            // Nothing is thrown away while TutorialRes4.isTutorial is set; tea has no throw-away
            // branch at all.
            if (TutorialRes4.isTutorial)
                return;

            // Throwing sushi away clears the slot, frees the dish state, hides every dish part and
            // plays the recycle bin animation.
            if (_listFoodOrder == ListFood.Sushi)
            {
                idFood = 0;
                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                sushi.SetActive(false);
                wasabi.SetActive(false);
                ginger.SetActive(false);
                dish.SetActive(false);
                StartCoroutine(Manage.RecycleBinSpine());
                // In endless levels any trash ends the run with the NoTrash error and returns
                // before the trash counter goes up.
                if(GameSetting.isEndlessLv)
                {
                    GameSetting.typeError = GameSetting.TypeError.NoTrash;
                    TopBar.instance.CallGameLostEndless();
                    return;
                }
                else
                {
                    // Once the TutorialTrash key exists, trash loses the level when LevelNoTrash
                    // holds; before that, the trash tutorial is shown instead.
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
            else if (_listFoodOrder == ListFood.Soup)
            {
                // Throwing soup away frees its fried slot and hides the pot. Unlike sushi it has
                // no tutorial step, and it flags errorPlay before losing.
                idFood = 0;
                int i = gameObject.GetComponent<SoupControl>().index;
                Manage.List_Fried["Fried" + i] = 0;
                gameObject.SetActive(false);
                if(GameSetting.isEndlessLv)
                {
                    GameSetting.typeError = GameSetting.TypeError.NoTrash;
                    TopBar.instance.CallGameLostEndless();
                    return;
                }
                else
                {
                    if (GameSetting.LevelNoTrash())
                    {
                        GameLost.errorPlay = true;
                        TopBar.instance.CallGameLost();
                    }
                }
                SupportTracking.item_trash += 1;
            }
        }
    }

    /// <summary>
    /// Adds the final PriceFood, with the doubleCoin and Noel multipliers applied, to the level's
    /// coins and refreshes the coin progress bar.
    /// </summary>
    private void CaculatorCoins()
    {
        GameSetting.Current_Coins += PriceFood;
        TopBar.instance.updateProgressCoin();
    }

    /// <summary>
    /// Passes PriceFood to the XP bar only when isFinish is 3, 10, 13 or 15.
    /// </summary>
    private void CaculatorGameEnd()
    {
        switch (GameSetting.isFinish)
        {
            case 10:
            case 13:
            case 15:
            case 3:
                TopBar.instance.updateProcessXP(PriceFood);
                break;

        }
    }

    /// <summary>
    /// Shows a combo badge only in levels where LevelCoin holds, placing it at the customer's local
    /// position under the customer's parent.
    /// </summary>
    void CallCombo(GameObject g, int number)
    {
        if (!GameSetting.LevelCoin())
            return;

        GameObject c =Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
        // Assigning parent keeps the world transform, so scale and local position are set
        // afterwards.
        c.transform.parent = g.transform.parent;
        c.transform.localScale = Vector3.one;
        c.transform.localPosition = g.transform.localPosition;
        c.GetComponent<ComboController>().numberCombo = number;
        c.SetActive(true);
    }
    /// <summary>
    /// Delayed form of CallCombo. After time seconds it shows the badge only if coutCombo still
    /// equals number, so a streak that moved on or was reset during the wait shows nothing.
    /// </summary>
    IEnumerator comboStar(GameObject g, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            GameObject c = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            c.transform.parent = g.transform.parent;
            c.transform.localScale = Vector3.one;
            c.transform.localPosition = g.transform.localPosition;
            c.GetComponent<ComboController>().numberCombo = number;
            c.SetActive(true);
        }
    }
    
    /// <summary>
    /// Shows a "-3" label at the recycle bin and refreshes the coin bar for the listed isFinish
    /// values. It adds 3 to numCoinBin only while Current_Coins is above 0 and does not change
    /// Current_Coins itself.
    /// </summary>
    void SubCoinRecycleBin()
    {
        GameObject b = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;

        b.transform.parent = Manage.RecycleBin.transform;
        b.transform.localScale = Vector3.one;
        b.transform.localPosition = Vector3.zero;
        b.GetComponent<BonusController>().textCoin.text = "-" + 3;
        b.SetActive(true);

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
            GameSetting.numCoinBin += 3;


    }
    void OnAddScoreTopping()
    {
        // Ids 9–16 and 25–32 are exactly the rolls with the wasabi bit, and 34 is soup with onion;
        // ginger-only rolls 17–24 do not count.
        if ((9 <= idFood && idFood <= 16) || (25 <= idFood && idFood <= 32) || idFood == 34)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }

    /// <summary>
    /// Levels 0, 1 and 2 pick that atlas, and any other value, including a negative one, falls to
    /// atlas 3; level 5 reads spriteAtlasSushi[3].
    /// </summary>
    public Sprite GetSPriteAtlas(string name, int indexUpgrade)
    {
        if (indexUpgrade == 0)
        {
            return spriteAtlasSushi[0].GetSprite(name);
        }
        else if (indexUpgrade == 1)
        {
            return spriteAtlasSushi[1].GetSprite(name);
        }
        else if (indexUpgrade == 2)
        {
            return spriteAtlasSushi[2].GetSprite(name);
        }
        else
        {
            return spriteAtlasSushi[3].GetSprite(name);
        }
    }
}
