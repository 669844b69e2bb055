/*
 * Handles a tap on a prepared food slot (sandwich dish, donut dish, soda glass or soup) by serving
 * its item to a waiting customer or, on a quick second tap with no taker, throwing it away.
 * OnPointerDown prices the item from GameSetting, gathers every customer tagged "Player" whose
 * three order slots hold the same id, serves the one with the most time left, flies a copy to that
 * order slot and empties this slot. Coins, double-coin statistics and the combo counter live in
 * static GameSetting and GameManage fields and are updated after each serve. A tap on an empty
 * soda slot is passed on to the first filled glass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class DragOrderFood7 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Category of this slot; it picks the coin branch after a serve, and Coke together with an
    /// empty idFood turns on the forwarding to filled glasses.
    /// </summary>
    public enum ListFood {
        Coke,
        Soup,
        DonutOrder,
        SubwayOrder
    };
    public ListFood _listFoodOrder;
    /// <summary>
    /// Item currently held: 0 means empty, 1 to 7 are sandwich variants, 8 donut, 9 soda and 10
    /// soup, as the price switch and the prefab choice below read it.
    /// </summary>
    public int idFood;
    /// <summary>
    /// Suffix of the "Bugger" key in Manage.SetState_ListDish_Bugger, cleared whenever this dish's
    /// sandwich is served or trashed.
    /// </summary>
    public int PanBunID;
    /// <summary>
    /// Suffix of the "Hotdog" key in Manage.SetState_ListDish_Hotdog, cleared whenever this dish's
    /// donut is served or trashed.
    /// </summary>
    public int PanDonutID;
    /// <summary>
    /// Scratch list of matching customers, filled by each tap and cleared at the end of a serve;
    /// with no match it stays empty.
    /// </summary>
    public List<PlayerController> _list_player=new List<PlayerController>();
    /// <summary>
    /// Despite the name it ends up holding the largest _timeLeft seen, which decides the customer
    /// to serve.
    /// </summary>
    private float min = 0;
    int idCus = 0;
    protected GameManage _manage;
    /// <summary>
    /// Finds the GameManage on the object tagged "GameController" on first use and caches it, so
    /// later accesses skip the scene search.
    /// </summary>
    protected GameManage Manage{
        get{
            if (_manage == null) {
                _manage = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManage> ();
            }
            return _manage;
        }
    }
	/// <summary>
	/// Starts each tap from an empty list, whatever the inspector held.
	/// </summary>
	void Start(){
        _list_player = new List<PlayerController> ();

    }

    /// <summary>
    /// Seconds since the last reset; the trash branch uses it to tell a lone tap from a quick
    /// second tap.
    /// </summary>
    float timeTap = 0f;
    void Update()
    {
        timeTap += Time.deltaTime;
    }

    protected int PriceFood;
    PointerEventData eventDataNull;

    /// <summary>
    /// Entry for code and UI buttons; OnPointerDown never reads its argument, so passing the
    /// unassigned null event is harmless.
    /// </summary>
    public void ClickButton(){
        OnPointerDown (eventDataNull);

    }
    public void OnPointerDown(PointerEventData eventData) {
        // An empty soda slot serves nothing itself; it forwards to the first glass, in array
        // order, whose idFood is above 0.
        if (_listFoodOrder == ListFood.Coke && idFood == 0)
        {
            // Level 2 of the soda machine has two glasses (ClockCokeUp1) and level 3 has three
            // (ClockCokeUp2); at any other level the tap does nothing.
            if (GameSetting.MachineSoda7Up == 2)
            {
                if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood7>().idFood > 0)
                {
                    Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood7>().ClickButton();
                }
                else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood7>().idFood > 0)
                {
                    Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood7>().ClickButton();
                }
            }else if(GameSetting.MachineSoda7Up == 3)
            {
                if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood7>().idFood > 0)
                {
                    Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood7>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood7>().idFood > 0)
                {
                    Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood7>().ClickButton();
                }
                else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood7>().idFood > 0)
                {
                    Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood7>().ClickButton();
                }
            }
            return;
        }
		// Any other empty slot ignores the tap, so neither serving nor trashing starts.
		if (idFood == 0) {
			return;
		}
		
		


        // Multiplier for the double-coin boost; the part it adds is split out again into
        // numDoubleCoin below.
        int num = 1;
        if (GameConstan.doubleCoin)
        {
            num = 2;
        }
        SoundManager.instance.Sound_TapFood();
		// Sandwich prices add the ingredient prices, e.g. case 4 is bun + meat + cheese + salad;
		// an id outside 1 to 10 leaves PriceFood as it was.
		switch (idFood) {
		case 1:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7; break;
		case 2:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceSalad7; break;
		case 3:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceCheese7; break;
		case 4:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceCheese7+GameSetting.PriceSalad7; break;
		case 5:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceCheese7+GameSetting.PriceTomato7; break;
		case 6:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceTomato7 +GameSetting.PriceSalad7; break;
		case 7:PriceFood= GameSetting.PriceBun7+GameSetting.PriceMeat7+GameSetting.PriceCheese7+GameSetting.PriceSalad7 + GameSetting.PriceTomato7; break;
		case 8:PriceFood= GameSetting.PriceDonut7; break;
		case 9:PriceFood= GameSetting.PriceSoda7;
                SoundManager.instance.SoundDrinkClick();
                break;
		case 10:PriceFood= GameSetting.PriceSoup7; break;
		}

        PriceFood = PriceFood * num;
        idCus = 0;
        min = 0;

        // Collects each customer still tagged "Player" with at least one of its three order slots
        // equal to idFood; the break adds a customer only once even if it ordered the item twice.
        for (int i = 0; i < Manage._List_Player.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (Manage._List_Player[i].idFood[j] == idFood && Manage._List_Player [i].tag == "Player")
                {
                    _list_player.Add(Manage._List_Player[i]);
                    break;
                }
            }
        }
       
        
		// Picks the customer with the largest _timeLeft, e.g. times 5, 12 and 8 give idCus 1; if
		// no entry is above 0, idCus stays 0.
		if (_list_player.Count > 0) {
			for(int i=0;i<_list_player.Count;i++){
                if(_list_player [i] != null)
                {
                    if (min < _list_player[i]._timeLeft)
                    {
                        min = _list_player[i]._timeLeft;
                        idCus = i;
                    }
                }
				
			}
                if(idCus < _list_player.Count)
                {
                    // Serves only the first matching slot; index i also picks the child of
                    // MenuOrder that the flying food aims at.
                    for (int i = 0; i < _list_player[idCus].idFood.Length; i++)
                    {
                        if (_list_player[idCus].idFood[i] == idFood)
                        {

                            _list_player[idCus].idFood[i] = 0;
                            _list_player[idCus].timeCout = _list_player[idCus]._timeLeft;

                            // OnAddScoreTopping runs here because idFood is still set; the switch
                            // below sets it to 0.
                            _list_player[idCus].OrderSussuce(i, idFood);
                            OnAddScoreTopping();
                            // sandwich noel
                            if (_list_player[idCus].isNoel)
                            {
                                // Doubling here comes after any double-coin multiply, so both
                                // together give four times the base price.
                                PriceFood = PriceFood * 2;
                            }
                            var worldMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            GameObject _Food;
                            // Chooses the flying prefab by item: List_Food[3] for sandwiches 1 to
                            // 7 (told which variant to draw), [0] donut, [1] soda, [2] anything
                            // else, i.e. soup.
                            if (idFood < 8)
                            {
                                _Food = Instantiate(FoodManager7.intance.List_Food[3], new Vector3(worldMousePosition.x, worldMousePosition.y, 0), Quaternion.identity);
                                _Food.GetComponent<SubwayOrder>().numSubway = idFood;
                            }
                            else if (idFood == 8)
                            {
                                _Food = Instantiate(FoodManager7.intance.List_Food[0], new Vector3(worldMousePosition.x, worldMousePosition.y, 0), Quaternion.identity);
                            }
                            else if (idFood == 9)
                            {
                                _Food = Instantiate(FoodManager7.intance.List_Food[1], new Vector3(worldMousePosition.x, worldMousePosition.y, 0), Quaternion.identity);
                            }
                            else
                            {
                                _Food = Instantiate(FoodManager7.intance.List_Food[2], new Vector3(worldMousePosition.x, worldMousePosition.y, 0), Quaternion.identity);
                            }

                            _Food.transform.SetParent(this.transform);
                            // During the tutorial the flying food goes three levels up instead of
                            // staying under this slot.
                            if (TutorialRes7.isTutorial)
                            {
                                _Food.transform.SetParent(this.transform.parent.parent.parent);
                            }
                            _Food.transform.localScale = Vector3.one;

                            // Soda is placed as a sibling at this slot's local position rather
                            // than as its child.
                            if (idFood == 9)
                            {
                                _Food.transform.SetParent(this.transform.parent);
                                _Food.transform.localPosition = this.transform.localPosition;
                            }
                            

                            _Food.GetComponent<MoveOrder7>()._target = _list_player[idCus].MenuOrder.transform.GetChild(i);

                            // Empties the slot according to which child it has: the sandwich image
                            // is reset and its dish state cleared, the donut hidden and its state
                            // cleared, or the glass emptied and its refill clock restarted.
                            if (transform.Find("Subway") != null)
                            {

                                GameObject pretab = transform.Find("Subway").gameObject;
                                pretab.GetComponent<ImageSW>().ResetImageSubway();
                                Manage.SetState_ListDish_Bugger["Bugger" + PanBunID] = 0;
                                pretab.SetActive(false);
                            }
                            else if (transform.Find("Donut") != null)
                            {
                                Manage.SetState_ListDish_Hotdog["Hotdog" + PanDonutID] = 0;
                                transform.Find("Donut").gameObject.SetActive(false);
                            }
                            else if (transform.Find("Glass") != null)
                            {
                                transform.Find("Glass").GetComponent<Image>().sprite = FoodManager7.intance.soda0;
                                GameObject clock = transform.Find("Clock").gameObject;
                                clock.SetActive(true);
                                clock.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7;

                                // Fast cooking halves the soda refill time, e.g. 10 becomes 5
                                // (integer division if the field is an int).
                                if (GameConstan.fastCooking)
                                {
                                    clock.GetComponent<TimeCooking7>()._timeNum = GameSetting.TimeSoda7 / 2;
                                }


                            }
                            else if (idFood == 10)
                            {
                                int id = gameObject.GetComponent<Fried>().index;
                                Manage.List_Fried["Fried" + id] = 0;
                                gameObject.SetActive(false);
                                idFood = 0;
                                _Food.transform.SetParent(this.transform.parent.parent);
                            }

                            // Once all three order slots are 0 the customer finishes, and the new
                            // tag keeps it out of later searches, which match only "Player".
                            if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                            {
                                _list_player[idCus].OrderDone();
                                _list_player[idCus].tag = "PlayerDone";


                            }

                            // Every category adds PriceFood to the coins and empties the slot;
                            // sandwiches also count toward an achievement.
                            switch (_listFoodOrder)
                            {
                                case ListFood.SubwayOrder:
                                    CaculatorCoins();

                                    idFood = 0;
                                    // In the tutorial the first sandwich dish is also cleared
                                    // directly before the day-1 tutorial is marked finished.
                                    if (TutorialRes7.isTutorial)
                                    {
                                        Manage.ListDish_Bugger[0].GetComponent<DragOrderFood7>().idFood = 0;
                                        GameObject pretab = Manage.ListDish_Bugger[0].transform.GetChild(1).gameObject;
                                        pretab.GetComponent<ImageSW>().ResetImageSubway();
                                        Manage.SetState_ListDish_Bugger["Bugger" + PanBunID] = 0;
                                        pretab.SetActive(false);
                                        TutorialRes7.instance.FinishTutorialDay1();
                                    }
                                    AchievementControl.AchievementServeSandwich();

                                    break;
                                case ListFood.DonutOrder:
                                    CaculatorCoins();
                                    idFood = 0;

                                    break;
                                case ListFood.Coke:
                                    CaculatorCoins();
                                    idFood = 0;
                                    break;
                                case ListFood.Soup:
                                    CaculatorCoins();
                                    idFood = 0;

                                    break;
                            }
                            break;
                        }
                    }
                }
				

                // Splits the earned coins into base and boost parts, e.g. price 30 with double
                // coin gives PriceFood 60, so 30 goes to each counter.
                GameSetting.numCoinFood += PriceFood / num;
                GameSetting.numDoubleCoin +=( PriceFood - PriceFood/num);
                // A serve after the combo window, while a chain is running, restarts the chain at
                // 1; a serve inside the window, or with no chain, adds one.
                if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
                {
                    GameManage.coutCombo = 1;
                }
                else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
                {
                    GameManage.coutCombo += 1;
                    // Only counts 3, 4 and 5 show a combo popup; higher counts keep growing with
                    // no popup.
                    if (GameManage.coutCombo == 3)
                    {
                        CallCombo(_list_player[idCus].gameObject, 3);
                    }
                    else if (GameManage.coutCombo == 4)
                    {
                        // At count 4 one existing combo popup's coin amount is zeroed, and at
                        // count 5 every one is, before the new popup appears.
                        ComboController combo = FindObjectOfType<ComboController>();
                        if (combo)
                        {
                            combo.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {
                        TopBar.instance.ResetCombo();
                        ComboController[] combo = FindObjectsOfType<ComboController>();
                        if (combo.Length > 0)
                        {
                            for (int i = 0; i < combo.Length; i++)
                            {
                                combo[i].numberCoins = 0;
                            }
                        }
                        CallCombo(_list_player[idCus].gameObject, 5);
                    }
                }
                else
                {
                    GameManage.coutCombo = 0;
                }

                // The combo window is timed from the last serve, so it restarts here.
                GameManage.coutTimeCombo = 0;
				_list_player.Clear ();
		} else {
            // With no taker, the first tap after a pause of 0.5 s or more only restarts the timer;
            // a second tap within 0.5 s throws the item away.
            if(timeTap >= .5f)
            {
                timeTap = 0;
                return;
            }
			// Only a sandwich or a donut can be trashed; glasses and soup are left as they are.
			if (transform.Find ("Subway") != null) {
				idFood = 0;
				Manage.SetState_ListDish_Bugger ["Bugger" + PanBunID] = 0;

				GameObject pretab = transform.Find ("Subway").gameObject;
                    pretab.GetComponent<ImageSW>().ResetImageSubway();
					pretab.SetActive (false);

				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();

                // win lost endless
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoTrash;
                        TopBar.instance.CallGameLostEndless();
                        return;
                    }

                // Day1: add lost game if tutorial trash finish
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
            } else if (transform.Find ("Donut") != null) {
				idFood = 0;
				Manage.SetState_ListDish_Hotdog ["Hotdog" + PanDonutID] = 0;
				transform.Find ("Donut").gameObject.SetActive (false);

				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();

                // win lost endless
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoTrash;
                        TopBar.instance.CallGameLostEndless();
                        return;
                    }

                // Day1: add lost game if tutorial trash finish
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


            }


        }
    }
    /// <summary>
    /// Adds the final PriceFood, which already includes any double-coin and holiday multipliers,
    /// and refreshes the coin progress bar.
    /// </summary>
    void CaculatorCoins(){
		GameSetting.Current_Coins += PriceFood;
        TopBar.instance.updateProgressCoin();
	}
    /// <summary>
    /// Spawns a combo popup as a sibling of the customer at its local position, only on levels
    /// where LevelCoin() is true.
    /// </summary>
    void CallCombo(GameObject g, int number)
    {
        if (!GameSetting.LevelCoin()) return;
        var lv = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
        lv.transform.parent = g.transform.parent;
        lv.transform.localScale = Vector3.one;
        lv.transform.localPosition = g.transform.localPosition;
        lv.GetComponent<ComboController>().numberCombo = number;
        lv.SetActive(true);
    }
    void CallRewardGemEndless()
    {
    }

    /// <summary>
    /// Delayed form of the combo popup: after waiting it appears only if the combo count still
    /// equals number, so a chain broken or extended meanwhile shows nothing.
    /// </summary>
    IEnumerator comboStar(GameObject g, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(g.name);
        if (GameManage.coutCombo == number)
        {
            var lv = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
            lv.transform.parent = g.transform.parent;
            lv.transform.localScale = Vector3.one;
            lv.transform.localPosition = g.transform.localPosition;
            lv.GetComponent<ComboController>().numberCombo = number;
            lv.SetActive(true);
        }
    }
	/// <summary>
	/// Marks this slot's "Fried" entry as filled, shows its image and sets idFood to 9, the soda
	/// id, then sets the "Machine" state to 0.
	/// </summary>
	void updateMachine(){
		int id = gameObject.GetComponent<Fried> ().index;
		Manage.List_Fried ["Fried" + id] = 1;
		gameObject.GetComponent<Image> ().enabled = true;
		idFood = 9;
		Manage.StateMachine ["Machine"] = 0;
	}
	/// <summary>
	/// Shows a "-3" bonus label over the recycle bin and refreshes the coin bar only for the listed
	/// isFinish values.
	/// </summary>
	void SubCoinRecycleBin(){
		GameObject G = Instantiate (Resources.Load ("Prefab/Bonus") as GameObject, Vector3.one,Quaternion.identity);
		G.transform.parent = Manage.RecycleBin.transform;
		G.transform.localScale = Vector3.one;
		G.transform.localPosition = Vector3.zero;
		G.GetComponent<BonusController> ().textCoin.text = "-" + 3;
		G.SetActive (true);

		
		switch (GameSetting.isFinish) {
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
        default: break;
		}
        // sub bonus coin
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    void OnAddScoreTopping()
    {
        // Among ids 1 to 10 this fires for 2 to 7, the sandwiches whose price includes salad,
        // cheese or tomato.
        if (idFood != 1 && idFood != 8 && idFood != 9 && idFood != 10)
        {
            AchievementControl.AchievementAndDailyGoalTopping();
        }
    }
}
