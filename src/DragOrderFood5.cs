/*
 * Handles a tap on a finished food item: it hands the item to a waiting customer and pays for it,
 * or on a quick second tap throws it in the bin. OnPointerDown prices the item from idFood and
 * picks the matching customer with the most time left. It then clears that customer's order slot,
 * launches a flying copy of the food toward the menu, empties the station and updates coins,
 * achievements, combos and tutorial steps. Station state is shared through the GameManage
 * dictionaries keyed by pan or slot index, and through static counters on GameSetting and
 * GameManage. ClickButton lets other instances trigger the same logic by code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragOrderFood5 : MonoBehaviour, IPointerDownHandler
{
	/// <summary>
	/// Selects which branch of the serve switch runs, and which coke stations forward taps to the
	/// glasses.
	/// </summary>
	public ListFood _listFoodOrder;

	/// <summary>
	/// 0 means the station is empty; 1–4 are fish variants, 5–8 shrimp variants, 9 coke and 10
	/// soup, matching the price switch in OnPointerDown.
	/// </summary>
	public int idFood = 0;
	/// <summary>
	/// Index appended to "Hotdog" to free this shrimp pan's entry in SetState_ListDish_Hotdog when
	/// the shrimp is served or binned.
	/// </summary>
	public int PanSucsageID;
	public int PanMeatID;
	/// <summary>
	/// Both spines get their starting animation, time scale and re-initialisation after a coke is
	/// served, so the machine and glass replay their refill animation.
	/// </summary>
	public SkeletonGraphic machineSpine;
	public SkeletonGraphic sodaSpine;

	/// <summary>
	/// Scratch list of candidate customers, filled on each tap and cleared only after a successful
	/// serve.
	/// </summary>
	public List<PlayerController> _list_player;
	/// <summary>
	/// Largest _timeLeft seen while picking the customer; reset to 0 on each tap.
	/// </summary>
	float min = 0;
	int idCus = 0;
	protected GameManage _manage;
	/// <summary>
	/// Seconds accumulated since the last unmatched tap; a second unmatched tap before it reaches
	/// 0.5 discards the food.
	/// </summary>
	float timeTap= 0f;
	protected int PriceFood = 0;

	/// <summary>
	/// Passed by ClickButton; OnPointerDown never reads its argument, so null is accepted.
	/// </summary>
	PointerEventData eventDataNull = null;
	private void Start()
	{
		_list_player = new List<PlayerController>();
	}

	/// <summary>
	/// Lazily finds the GameManage on the object tagged "GameController" and caches it for later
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
	// Update is called once per frame
	void Update()
	{
		// Feeds the double-tap window checked in OnPointerDown.
		timeTap += Time.deltaTime;
	}

	/// <summary>
	/// Used to serve a glass from code, as the coke forwarding in OnPointerDown does.
	/// </summary>
	public void ClickButton()
	{
		OnPointerDown(eventDataNull);
	}
	public enum ListFood
	{
		FishOrder = 0,
		ShrimpOrder = 1,
		Coke = 2,
		Soup = 3,
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// An empty coke station passes the tap on to the first glass slot that holds a drink.
		// Upgrade level 2 checks two slots and level 3 checks three; any other level does nothing.
		// The forwarded call lands on a station with idFood > 0, so it does not forward again.
		if (_listFoodOrder == ListFood.Coke && idFood == 0)
		{
			
			if(GameSetting.CokeMachineUp ==2)
            {
				if (Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood5>().idFood > 0)
				{
					Manage.ClockCokeUp1[0].GetComponentInParent<DragOrderFood5>().ClickButton();
				}
				else if (Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood5>().idFood > 0)
				{
					Manage.ClockCokeUp1[1].GetComponentInParent<DragOrderFood5>().ClickButton();
				}
			}
            else if (GameSetting.CokeMachineUp == 3)
            {
				if (Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood5>().idFood > 0)
				{
					Manage.ClockCokeUp2[0].GetComponentInParent<DragOrderFood5>().ClickButton();
				}
				else if (Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood5>().idFood > 0)
				{
					Manage.ClockCokeUp2[1].GetComponentInParent<DragOrderFood5>().ClickButton();
				}
				else if (Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood5>().idFood > 0)
				{
					Manage.ClockCokeUp2[2].GetComponentInParent<DragOrderFood5>().ClickButton();
				}
			}
			return;
		}
		// Empty non-coke stations ignore taps.
		if (idFood == 0)
		{
			return;
		}
		int rate = 1;
			
	
		// rate is applied to the price now and divided out later, so the bonus part can be counted
		// separately.
		if (GameConstan.doubleCoin)
		{
			rate = 2;
		}
		SoundManager.instance.Sound_TapFood();
		// Prices add the base item to its extras, e.g. idFood 4 = fish + lemon + mazine. Unknown
		// ids keep the previous PriceFood.
		switch (idFood)
        {
			case 1:
				PriceFood = GameSetting.PriceFish;
				break;
			case 2:
				PriceFood = GameSetting.PriceFish + GameSetting.PriceMazine;
				break;
			case 3:
				PriceFood = GameSetting.PriceFish + GameSetting.PriceLemond;
				break;
			case 4:
				PriceFood = GameSetting.PriceFish + GameSetting.PriceLemond + GameSetting.PriceMazine;
				break;
			case 5:
				PriceFood = GameSetting.PriceShrimp;
				break;
			case 6:
				PriceFood = GameSetting.PriceShrimp + GameSetting.PriceLettuce2;
				break;
			case 7:
				PriceFood = GameSetting.PriceShrimp + GameSetting.PriceSalads;
				break;
			case 8:
				PriceFood = GameSetting.PriceShrimp + GameSetting.PriceLettuce2 + GameSetting.PriceSalads;
				break;
			case 9:
				PriceFood = GameSetting.PriceCoke;
			SoundManager.instance.SoundDrinkClick();
			break;
			case 10:
				PriceFood = GameSetting.PriceSoup2;
				break;
		}
		// Example: a fish price of 10 with double coin gives PriceFood 20.
		PriceFood = PriceFood * rate;
		idCus = 0;
		min = 0;

		// check danh sach nguoi dang co phan tu nay trong menu
		for (int i = 0; i < Manage._List_Player.Count; i++)
		{
			// Only the first three order slots are scanned. The break adds each customer at most
			// once, and the "Player" tag excludes customers already finished.
			for (int j = 0; j < 3; j++)
			{
				if (Manage._List_Player[i].idFood[j] == idFood && Manage._List_Player[i].tag == "Player")
				{
					_list_player.Add(Manage._List_Player[i]);
					break;
				}
			}
		}
	
		//kiem tra co nguoi dang can order nay hay k
		if (_list_player.Count > 0)
		{
           
			//tim xem nguoi nao dat order truoc
			for (int i = 0; i < _list_player.Count; i++)
			{
				// Picks the customer with the largest _timeLeft; e.g. 5, 12, 8 gives idCus 1. If
				// every value is 0 or less, idCus stays 0.
				if ((_list_player[i] != null) && (min < _list_player[i]._timeLeft))
				{
					min = _list_player[i]._timeLeft;
					idCus = i;
				}

			}
            //kiem tra xem nguoi tien nhat co foodID nao giong cai food nay k
            if (idCus < _list_player.Count)
            {

                // Serves only the first matching slot; the break at the end of this block stops
                // further matches.
                for (int j = 0; j < _list_player[idCus].idFood.Length; j++)
                {
                    if (_list_player[idCus].idFood[j] == idFood)
                    {
                        // Zeroing the slot is what later lets the all-slots-empty check finish the
                        // order.
                        _list_player[idCus].idFood[j] = 0;
                        _list_player[idCus].timeCout = _list_player[idCus]._timeLeft;
                        _list_player[idCus].OrderSussuce(j, idFood);
                        OnAddScoreTopping();
                        // Noel customers double the price before CaculatorCoins adds it, so the
                        // stat split below also sees the doubled amount.
                        if (_list_player[idCus].isNoel)
                        {
                            PriceFood = PriceFood * 2;
                        }
                        Vector3 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        GameObject g;
                        // The prefab index is chosen by range: 1–4 use List_Food[0], 5–8 use [3],
                        // 9 uses [1] and 10 uses [2]. The copy spawns at the pointer's world
                        // position.
                        if (idFood < 5)
                        {
                            g = Instantiate(FoodManager5.instance.List_Food[0], new Vector3(vec.x, vec.y, 0f), Quaternion.identity) as GameObject;
                        }
                        else if (idFood < 9)
                        {
                            g = Instantiate(FoodManager5.instance.List_Food[3], new Vector3(vec.x, vec.y, 0f), Quaternion.identity) as GameObject;
                        }
                        else if (idFood == 9)
                        {
                            g = Instantiate(FoodManager5.instance.List_Food[1], new Vector3(vec.x, vec.y, 0f), Quaternion.identity) as GameObject;
                        }
                        else
                        {
                            g = Instantiate(FoodManager5.instance.List_Food[2], new Vector3(vec.x, vec.y, 0f), Quaternion.identity) as GameObject;
                        }
                        // In the tutorial the copy is parented three levels up instead of under
                        // this station.
                        g.transform.SetParent(transform);
                        if (TutorialRestaurant1.isTutorial)
                        {
                            g.transform.SetParent(transform.parent.parent.parent);
                        }
						g.transform.localScale = Vector3.one;

                        // Soup is first placed beside this object under the same parent. This
                        // object is deactivated further down, and the copy is then moved to the
                        // grandparent so it stays visible.
                        if (idFood == 10)
                        {
                            g.transform.SetParent(transform.parent);
                            g.transform.localPosition = transform.localPosition;
                        }
                        g.GetComponent<MoveOrder5>().idFood = idFood;
                        g.GetComponent<MoveOrder5>()._target = _list_player[idCus].MenuOrder.transform.GetChild(j);

                        // The visual child decides how the station is emptied: fish and shrimp
                        // spines are hidden, a glass restarts the machine, and soup frees its
                        // fried slot.
                        if (transform.Find("FishSpine") != null)
                        {
                            transform.Find("FishSpine").gameObject.SetActive(false);
						    if (TutorialRestaurant1.isTutorial)
                            {
                                Manage.ListDish_Bugger[0].GetComponent<DragOrderFood5>().idFood = 0;
                                FoodManager5.instance.SpineDishFish[0].gameObject.SetActive(false);
                            }
                        }
                        else if (transform.Find("ShrimpSpine") != null)
                        {
                            transform.Find("ShrimpSpine").gameObject.SetActive(false);
                        }


                        else if (transform.Find("Glass") != null)
                        {
                            // fastCooking doubles the animation speed and halves the clock's
                            // cooking time, keeping the two in step.
                            sodaSpine.startingAnimation = DragButton5.nameGlass;
                            machineSpine.startingAnimation = DragButton5.nameMachine;
							if (GameConstan.fastCooking)
							{
								sodaSpine.timeScale= DragButton5.timeGlass * 2;
								machineSpine.timeScale = DragButton5.timeMachine * 2;
							}
							else
							{
								sodaSpine.timeScale = DragButton5.timeGlass;
								machineSpine.timeScale = DragButton5.timeMachine;
							}
							sodaSpine.Initialize(true);
                            machineSpine.Initialize(true);
                            // Assumes a "Clock" child with TimeCooking5 exists whenever a "Glass"
                            // child exists.
                            GameObject clock = transform.Find("Clock").gameObject;
                            clock.SetActive(true);
                            clock.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke;
							if (GameConstan.fastCooking)
							{
								clock.GetComponent<TimeCooking5>()._timeNum = GameSetting.TimeMachinCoke/2;
							}
						}
                        else if (idFood == 10)
                        {
                            // Marks the soup slot free in List_Fried and hides the station. idFood
                            // is set to 0 here already, before the switch below.
                            int ss = gameObject.GetComponent<Fried>().index;
                            Manage.List_Fried["Fried" + ss] = 0;
                            gameObject.SetActive(false);
                            idFood = 0;
                            g.transform.SetParent(transform.parent.parent);
                        }


                        //kiem tra khach hang da order xong hay chua
                        if (_list_player[idCus].idFood[0] == 0 && _list_player[idCus].idFood[1] == 0 && _list_player[idCus].idFood[2] == 0)
                        {
                            // Retagging to "PlayerDone" keeps this customer out of later candidate
                            // scans.
                            _list_player[idCus].OrderDone();
                            _list_player[idCus].tag = "PlayerDone";
                        }
                        // Fish and shrimp free their pan entry; every type adds coins and clears
                        // idFood.
                        switch (_listFoodOrder)
                        {
                            case ListFood.FishOrder:
                                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                                CaculatorCoins();
                                idFood = 0;
                                AchievementControl.AchievementServeFish();
                                if (TutorialRestaurant1.isTutorial)
                                {
                                    TutorialRestaurant1.instance.FinishTutorialDay1();
                                }
                                break;

                            case ListFood.ShrimpOrder:
                                Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                                CaculatorCoins();
                                idFood = 0;
                                DailyTaskControl.DailyGoalServeShrimps();
                                AchievementControl.AchievementServeLobster();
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
                        
                        // At tutorial step 4 the day-one tutorial finishes; any other step moves
                        // the tutorial to step 8.
                        if (TutorialRestaurant1.isTutorial)
                        {
                            if (TutorialRestaurant1.CurrentStep == 4)
                            {
                                TutorialRestaurant1.instance.FinishTutorialDay1();
                                
                            }
                            else
                            {
                                TutorialRestaurant1.instance.SetStep(8);
                            }
                           
                        }

                        break;
                    }
                }
                // Splits the earned amount into base and bonus. Example: PriceFood 20 with rate 2
                // adds 10 to numCoinFood and 10 to numDoubleCoin.
                GameSetting.numCoinFood += PriceFood / rate;
                GameSetting.numDoubleCoin += (PriceFood - PriceFood / rate);

                // A serve after the combo window has expired starts a new chain at 1. A serve
                // within the window, or with the count at 0, extends the chain.
                if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
                {
                    GameManage.coutCombo = 1;
                }
                else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
                {
                    // Popups appear at counts 3, 4 and 5; counts above 5 keep growing without a
                    // popup.
                    GameManage.coutCombo += 1;
                    if (GameManage.coutCombo == 3)
                    {
                        CallCombo(_list_player[idCus].gameObject, 3);
                    }
                    else if (GameManage.coutCombo == 4)
                    {

                        ComboController combo;
                        combo = FindObjectOfType<ComboController>();
                        if (combo)
                        {
                            // Only one ComboController found in the scene is reset at 4, while at
                            // 5 every controller is reset.
                            combo.numberCoins = 0;
                        }
                        CallCombo(_list_player[idCus].gameObject, 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {

                        TopBar.instance.ResetCombo();

                        ComboController[] comboAll;
                        comboAll = FindObjectsOfType<ComboController>();
                        if (comboAll.Length > 0)
                        {
                            for (int i = 0; i < comboAll.Length; i++)
                            {
                                comboAll[i].numberCoins = 0;
                            }
                        }


                        CallCombo(_list_player[idCus].gameObject, 5);
                    }


                }
                else
                {
                    GameManage.coutCombo = 0;
                }

                // Restarts the combo timer and empties the scratch list so the next tap rebuilds
                // it.
                GameManage.coutTimeCombo = 0;
                _list_player.Clear();
            }



        }
		else if(timeTap >= 0.5f)
        {
			// A tap with no matching customer only restarts the window. Another unmatched tap
			// within 0.5 s reaches the bin branches below.
			timeTap = 0;
        }
		//bo vao thung rac
		else if (transform.Find("FishSpine") != null)
		{
			// Binning is blocked at tutorial step 4.
			if(TutorialRestaurant1.isTutorial &&  TutorialRestaurant1.CurrentStep == 4)
            {
				return;
            }
			idFood = 0;
			Manage.SetState_ListDish_Bugger["Bugger"+PanMeatID] = 0;
			transform.Find("FishSpine").gameObject.SetActive(false);
			SoundManager.instance.SoundRecycleBin();
			// Endless levels treat any binned item as a loss with the NoTrash error and skip the
			// rest.
			if (GameSetting.isEndlessLv)
			{
				GameSetting.typeError = GameSetting.TypeError.NoTrash;
				TopBar.instance.CallGameLostEndless();
				return;
			}
			// The first binning shows the trash tutorial; once its key exists, levels that forbid
			// trash end in a loss.
			if(PlayerPrefs.HasKey("TutorialTrash"))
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
			// Counted even when the game is lost above.
			SupportTracking.item_trash += 1;
			if (TutorialRestaurant1.isTutorial)
			{
				TutorialRestaurant1.instance.SetStep(13);
			}
		}
		else if (transform.Find("ShrimpSpine") != null)
		{
			// Same flow as the fish bin, but without the tutorial-step guard or step change, and
			// the bin sound plays only outside endless levels.
			idFood = 0;
			Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;

			transform.Find("ShrimpSpine").gameObject.SetActive(false);
			if (GameSetting.isEndlessLv)
			{
				GameSetting.typeError = GameSetting.TypeError.NoTrash;
				TopBar.instance.CallGameLostEndless();
				return;
			}
			SoundManager.instance.SoundRecycleBin();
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

		}
	}

	/// <summary>
	/// Adds the already rate-, Noel- and price-adjusted PriceFood to the player's coins and
	/// refreshes the coin progress bar.
	/// </summary>
	private void CaculatorCoins()
	{
		GameSetting.Current_Coins += PriceFood;
		TopBar.instance.updateProgressCoin();
	}

	/// <summary>
	/// Shows a combo popup only on coin levels, placed at the customer's local position under the
	/// customer's parent.
	/// </summary>
	void CallCombo(GameObject g, int number)
	{
		if (!GameSetting.LevelCoin())
		{
			return;
		}
		GameObject A = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity) as GameObject;
		A.transform.parent = g.transform.parent;
		A.transform.localScale = Vector3.one;
		A.transform.localPosition = g.transform.localPosition;
		A.GetComponent<ComboController>().numberCombo = number;
		A.SetActive(true);
	}

    void CallRewardGemEndless()
    {
	}

	/// <summary>
	/// Delayed form of CallCombo that spawns the popup only if the combo count still equals number
	/// after the wait.
	/// </summary>
	IEnumerator comboStar(GameObject g, float time , int number)
	{
		yield return new WaitForSeconds(time);
		print(g.name);
		if (GameManage.coutCombo == number)
		{
		GameObject A = Instantiate(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity) as GameObject;
		A.transform.parent = g.transform.parent;
		A.transform.localScale = Vector3.one;
		A.transform.localPosition = g.transform.localPosition;
		A.GetComponent<ComboController>().numberCombo = number;
		A.SetActive(true);
		}
	}

	/// <summary>
	/// Turns this slot into a ready coke: it marks the fried slot used, shows the image, sets
	/// idFood to 9 and resets the machine state.
	/// </summary>
	void updateMachine()
	{
		int ss = gameObject.GetComponent<Fried>().index;
		Manage.List_Fried["Fried" + ss] = 1;
		gameObject.GetComponent<Image>().enabled = true;
		idFood = 9;
		Manage.StateMachine["Machine"] = 0;
	}

	/// <summary>
	/// Spawns a "-3" bonus label on the recycle bin, refreshes the coin bar for the listed isFinish
	/// values, and adds 3 to numCoinBin only while coins are positive.
	/// </summary>
	void SubCoinRecycleBin()
	{
		GameObject g = Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
		g.transform.parent = Manage.RecycleBin.transform;
		g.transform.localScale = Vector3.one;
		g.transform.localPosition = Vector3.zero;
		g.GetComponent<BonusController>().textCoin.text = "-" + 3;
		g.SetActive(true);

		#region Update coin after recycle bin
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
		}
		#endregion

		if (GameSetting.Current_Coins > 0)
		{
			GameSetting.numCoinBin += 3;
		}

	}



	/// <summary>
	/// Counts the topping achievement only for dishes with extras; ids 1 and 5 are plain fish and
	/// shrimp, and 9 and 10 are coke and soup.
	/// </summary>
	private void OnAddScoreTopping()
	{
		if (idFood != 1 
			&& idFood != 5 
			&& idFood != 9
            &&idFood != 10)
		{
			AchievementControl.AchievementAndDailyGoalTopping();
		}
	}
}
