/*
 * Handles taps on a food station in a restaurant game. When the station holds a finished dish, the
 * tap serves it to a waiting customer whose order includes that dish. It prices the dish from
 * MexicanData, adds the coins, sends a flying food object to the customer's order slot, frees the
 * station in GameManage's state dictionaries and advances the static combo counters. When no
 * customer wants the dish, a burrito or taco station tapped again within half a second of an
 * earlier tap is thrown in the trash, which can end the level. An empty Coke station passes the
 * tap on to a soda station that holds a drink.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragOderFood1 : MonoBehaviour, IPointerDownHandler
{
	public enum ListFood
	{
		BurritoOrder,
		TacoOrder,
		Coke,
		Guacamol
	}

	/// <summary>
	/// Station type; after a serve it picks which GameManage state entry is reset, and an empty
	/// Coke station forwards taps.
	/// </summary>
	public DragOderFood1.ListFood _listFoodOrder;

	/// <summary>
	/// Dish currently held; 0 means empty, so a tap does nothing except on a Coke station. The
	/// price table below maps ids 1–9, 12 and 13.
	/// </summary>
	public int idFood;

	/// <summary>
	/// Suffix of the "Hotdog" key in SetState_ListDish_Hotdog that this taco station frees after
	/// serving or trashing.
	/// </summary>
	public int PanSucsageID;

	/// <summary>
	/// Suffix of the "Bugger" key in SetState_ListDish_Bugger that this burrito station frees after
	/// serving or trashing.
	/// </summary>
	public int PanMeatID;

	public SkeletonGraphic machineSpine;

	public SkeletonGraphic sodaSpine;

	/// <summary>
	/// Scratch list of matching customers, filled on each serving tap and cleared at its end.
	/// </summary>
	public List<PlayerController> _list_player;

	/// <summary>
	/// Largest _timeLeft found while choosing a customer; it starts at 0 on each tap.
	/// </summary>
	private float min;

	/// <summary>
	/// Index into _list_player, not into GameManage's own customer list.
	/// </summary>
	private int idCus;

	protected GameManage _manage;

	protected int PriceFood;

	private float timeTap;

	/// <summary>
	/// Never assigned; ClickButton passes it, and OnPointerDown ignores its argument.
	/// </summary>
	private PointerEventData eventDataNull;

	private void Start()
	{
		this._list_player = new List<PlayerController>();
	}
    /// <summary>
    /// Finds the GameManage on the object tagged "GameController" on first use, then reuses the
    /// cached reference.
    /// </summary>
    protected GameManage Manage
	{
		get
		{
			if (_manage == null)
			{
				_manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
			}
			return this._manage;
		}
	}
	/// <summary>
	/// Seconds since the last reset. It sets the half-second window that turns a second tap on an
	/// unwanted dish into trashing it.
	/// </summary>
	private void Update()
	{
		this.timeTap += Time.deltaTime;
	}

	/// <summary>
	/// Lets other stations and UI buttons run the same path as a pointer tap.
	/// </summary>
	public void ClickButton()
	{
		this.OnPointerDown(this.eventDataNull);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// On an empty Coke station, the tap is forwarded to the first soda station in index order
		// that holds a drink. Upgrade level 2 checks two clocks, level 3 checks three, and other
		// levels do nothing.
		if (this._listFoodOrder == DragOderFood1.ListFood.Coke && this.idFood == 0)
		{
			if (MexicanData.SodaMachineUp == 2)
			{
				if (this.Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood1>().idFood > 0)
				{
					this.Manage.ClockCokeUp1[0].GetComponentInParent<DragOderFood1>().ClickButton();
				}
				else if (this.Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood1>().idFood > 0)
				{
					this.Manage.ClockCokeUp1[1].GetComponentInParent<DragOderFood1>().ClickButton();
				}
			}
			else if (MexicanData.SodaMachineUp == 3)
			{
				if (this.Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood1>().idFood > 0)
				{
					this.Manage.ClockCokeUp2[0].GetComponentInParent<DragOderFood1>().ClickButton();
				}
				else if (this.Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood1>().idFood > 0)
				{
					this.Manage.ClockCokeUp2[1].GetComponentInParent<DragOderFood1>().ClickButton();
				}
				else if (this.Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood1>().idFood > 0)
				{
					this.Manage.ClockCokeUp2[2].GetComponentInParent<DragOderFood1>().ClickButton();
				}
			}
		}
		else
		{
			if (this.idFood == 0)
			{
				return;
			}
			// Coin multiplier: 2 while double coin is active, else 1. It is divided back out when
			// splitting the totals.
			int num = 1;
			if (GameConstan.doubleCoin)
			{
				num = 2;
			}
			SoundManager.instance.Sound_TapFood();
			// Price is the base plus its fillings, e.g. id 2 = burrito + meat + rice and id 9 =
			// taco + meat + tomato + salad + cheese.
			switch (this.idFood)
			{
			case 1:
				this.PriceFood = MexicanData.PriceBurrito + MexicanData.PriceMeatBurrito;
				break;
			case 2:
				this.PriceFood = MexicanData.PriceBurrito + MexicanData.PriceMeatBurrito + MexicanData.PriceRice;
				break;
			case 3:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco;
				break;
			case 4:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceSalad;
				break;
			case 5:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceTomato;
				break;
			case 6:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceCheese + MexicanData.PriceSalad;
				break;
			case 7:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceCheese + MexicanData.PriceTomato;
				break;
			case 8:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceTomato + MexicanData.PriceSalad;
				break;
			case 9:
				this.PriceFood = MexicanData.PriceTaco + MexicanData.PriceMeatTaco + MexicanData.PriceTomato + MexicanData.PriceSalad + MexicanData.PriceCheese;
				break;
			case 12:
				this.PriceFood = MexicanData.PriceSoda;
				SoundManager.instance.SoundDrinkClick();
				break;
			case 13:
				this.PriceFood = MexicanData.PriceGuacamol;
				break;
			default:
				break;
			}
			this.PriceFood *= num;
			this.idCus = 0;
			this.min = 0;
			// Collects customers still tagged "Player" that have idFood in any of their three
			// slots. The inner break adds each customer once, even with duplicate slots.
			for (int i = 0; i < this.Manage._List_Player.Count; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (this.Manage._List_Player[i].idFood[j] == this.idFood && this.Manage._List_Player[i].tag == "Player")
					{
						this._list_player.Add(this.Manage._List_Player[i]);
						break;
					}
				}
			}
			if (this._list_player.Count > 0)
			{
				// Chooses the customer with the most time left. A strict comparison keeps the
				// earlier one on ties, and if no time is above 0, idCus stays 0.
				for (int k = 0; k < this._list_player.Count; k++)
				{
					if (this._list_player[k] != null && this.min < this._list_player[k]._timeLeft)
					{
						this.min = this._list_player[k]._timeLeft;
						this.idCus = k;
					}
				}
				if (this.idCus < this._list_player.Count)
				{
					// Serves only the first matching slot, so one tap delivers a single item even
					// if the customer ordered two.
					for (int l = 0; l < 3; l++)
					{
						if (this._list_player[this.idCus].idFood[l] == this.idFood)
						{
							PlayerController player = this._list_player[this.idCus];
							player.idFood[l] = 0;
							player.timeCout = player._timeLeft;
							player.OrderSussuce(l, this.idFood);
							this.OnAddScoreTopping();
							if (player.isNoel)
							{
								this.PriceFood *= 2;
							}
							// The food object appears at the mouse's world position. Prefab: ids
							// 1–2 use List_Food[0], 3–9 use [3], 12 uses [1], and anything else
							// (guacamole) uses [2].
							Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							GameObject gameObject;
							if (this.idFood < 3)
							{
								gameObject = UnityEngine.Object.Instantiate<GameObject>(FoodManage1.instance.List_Food[0], new Vector3(vector.x, vector.y, 0f), Quaternion.identity);
							}
							else if (this.idFood > 2 && this.idFood < 10)
							{
								gameObject = UnityEngine.Object.Instantiate<GameObject>(FoodManage1.instance.List_Food[3], new Vector3(vector.x, vector.y, 0f), Quaternion.identity);
							}
							else if (this.idFood == 12)
							{
								gameObject = UnityEngine.Object.Instantiate<GameObject>(FoodManage1.instance.List_Food[1], new Vector3(vector.x, vector.y, 0f), Quaternion.identity);
							}
							else
							{
								gameObject = UnityEngine.Object.Instantiate<GameObject>(FoodManage1.instance.List_Food[2], new Vector3(vector.x, vector.y, 0f), Quaternion.identity);
							}
							// Parented to the station, or three levels up during the tutorial.
							// Guacamole is then moved to the station's parent at the station's
							// local position.
							gameObject.transform.SetParent(base.transform);
							if (TutorialRes2.isTutorial)
							{
								gameObject.transform.SetParent(base.transform.parent.parent.parent);
							}
							gameObject.transform.localScale = Vector3.one;
							if (this.idFood == 13)
							{
								gameObject.transform.SetParent(base.transform.parent);
								gameObject.transform.localPosition = base.transform.localPosition;
							}
							gameObject.GetComponent<MoveOrder2>().idFood = this.idFood;
							// The target is the menu child with the same index as the cleared
							// slot, so the food flies to the item being served.
							gameObject.GetComponent<MoveOrder2>()._target = this._list_player[this.idCus].MenuOrder.transform.GetChild(l);
							// Tutorial step 3 hides the first burrito and empties the first
							// burrito dish station.
							if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 3)
							{
								this.Manage.Bugger[0].gameObject.SetActive(false);
								this.Manage.ListDish_Bugger[0].GetComponent<DragOderFood1>().idFood = 0;
							}
							// Which child exists decides the reset. Burrito and taco hide the
							// cooked food. A glass restarts the soda animations and starts the
							// refill clock, with both running twice as fast under fastCooking.
							if (base.transform.Find("BurritoSpine") != null)
							{
								base.transform.Find("BurritoSpine").gameObject.SetActive(false);
							}
							else if (base.transform.Find("TacoSpine") != null)
							{
								base.transform.Find("TacoSpine").gameObject.SetActive(false);
								if (TutorialRes2.isTutorial)
								{
									this.Manage.ListDish_Hotdog[0].GetComponent<DragOderFood1>().idFood = 0;
								}
							}
							else if (base.transform.Find("Glass") != null)
							{
								this.sodaSpine.startingAnimation = DragButton1.nameGlass;
								this.machineSpine.startingAnimation = DragButton1.nameMachine;
								if (GameConstan.fastCooking)
								{
									this.sodaSpine.timeScale = DragButton1.timeGlass * 2f;
									this.machineSpine.timeScale = DragButton1.timeMachine * 2f;
								}
								else
								{
									this.sodaSpine.timeScale = DragButton1.timeGlass;
									this.machineSpine.timeScale = DragButton1.timeMachine;
								}
								this.sodaSpine.Initialize(true);
								this.machineSpine.Initialize(true);
								GameObject gameObject2 = base.transform.Find("Clock").gameObject;
								gameObject2.SetActive(true);
								gameObject2.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda;
								if (GameConstan.fastCooking)
								{
									gameObject2.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda / 2f;
								}
							}
							else if (this.idFood == 13)
							{
								int index = base.gameObject.GetComponent<Fried>().index;
								this.Manage.List_Fried["Fried" + index] = 0;
								base.gameObject.SetActive(false);
								this.idFood = 0;
								gameObject.transform.SetParent(base.transform.parent.parent);
							}
							// A customer with all three slots at 0 is finished. The "PlayerDone"
							// tag keeps them out of the "Player" filter above.
							if (this._list_player[this.idCus].idFood[0] == 0 && this._list_player[this.idCus].idFood[1] == 0 && this._list_player[this.idCus].idFood[2] == 0)
							{
								this._list_player[this.idCus].OrderDone();
								this._list_player[this.idCus].tag = "PlayerDone";
							}
							// Runs after the Noel doubling, so Noel customers pay e.g. 10 × 2
							// (double coin) × 2 = 40.
							this.CaculatorCoins();
							// Each branch sets idFood to 0, so the station reads as empty. Burrito
							// and taco also mark their pan free in GameManage.
							switch (this._listFoodOrder)
							{
							case DragOderFood1.ListFood.BurritoOrder:
								this.Manage.SetState_ListDish_Bugger["Bugger" + this.PanMeatID] = 0;
								this.idFood = 0;
								AchievementControl.AchievementServeQuesadillas();
								if (TutorialRes2.isTutorial)
								{
									FoodManage1.instance.ListDishBurrito[0].gameObject.SetActive(false);
									TutorialRes2.instance.FinishTutorial("TutorialRes2Day1");
								}
								break;
							case DragOderFood1.ListFood.TacoOrder:
								this.Manage.SetState_ListDish_Hotdog["Hotdog" + this.PanSucsageID] = 0;
								this.idFood = 0;
								AchievementControl.AchievementServeTaco();
								break;
							case DragOderFood1.ListFood.Coke:
								this.idFood = 0;
								break;
							case DragOderFood1.ListFood.Guacamol:
								this.idFood = 0;
								break;
							}
							break;
						}
					}
					// Splits the total back out. With PriceFood 40 and num 2, numCoinFood gains 20
					// and numDoubleCoin gains 20. With num 1 all of it goes to numCoinFood.
					GameSetting.numCoinFood += this.PriceFood / num;
					GameSetting.numDoubleCoin += this.PriceFood - this.PriceFood / num;
					// A serve after more than timeCoutCombo seconds restarts a running combo at 1.
					// Otherwise the count rises, so quick serves go 1, 2, 3 and show popups at 3,
					// 4 and 5. The final else is reached only if coutCombo is negative.
					if (GameManage.coutTimeCombo > GameSetting.timeCoutCombo && GameManage.coutCombo > 0)
					{
						GameManage.coutCombo = 1;
					}
					else if (GameManage.coutTimeCombo <= GameSetting.timeCoutCombo || GameManage.coutCombo == 0)
					{
						GameManage.coutCombo++;
						if (GameManage.coutCombo == 3)
						{
							this.CallCombo(this._list_player[this.idCus].gameObject, 3);
						}
						else if (GameManage.coutCombo == 4)
						{
							// At 4, coins are zeroed on one existing combo popup. At 5, the top
							// bar combo is reset and coins are zeroed on every popup.
							ComboController comboController = UnityEngine.Object.FindObjectOfType<ComboController>();
							if (comboController)
							{
								comboController.numberCoins = 0;
							}
							this.CallCombo(this._list_player[this.idCus].gameObject, 4);
						}
						else if (GameManage.coutCombo == 5)
						{
							TopBar.instance.ResetCombo();
							ComboController[] array = UnityEngine.Object.FindObjectsOfType<ComboController>();
							if (array.Length > 0)
							{
								for (int m = 0; m < array.Length; m++)
								{
									array[m].numberCoins = 0;
								}
							}
							this.CallCombo(this._list_player[this.idCus].gameObject, 5);
						}
					}
					else
					{
						GameManage.coutCombo = 0;
					}
					// Each serve restarts the combo timer that the next serve is measured against.
					GameManage.coutTimeCombo = 0f;
					this._list_player.Clear();
				}
			}
			else if (this.timeTap >= 0.5f)
			{
				this.timeTap = 0f;
			}
			else if (base.transform.Find("BurritoSpine") != null)
			{
				if (TutorialRes2.isTutorial)
				{
					return;
				}
				this.idFood = 0;
				this.Manage.SetState_ListDish_Bugger["Bugger" + this.PanMeatID] = 0;
				base.transform.Find("BurritoSpine").gameObject.SetActive(false);
				FoodManage1.instance.Trash.freeze = false;
				FoodManage1.instance.Trash.startingAnimation = "animation";
				FoodManage1.instance.Trash.Initialize(true);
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
				SupportTracking.item_trash++;
				SoundManager.instance.SoundRecycleBin();
			}
			else if (base.transform.Find("TacoSpine") != null)
			{
				if (TutorialRes2.isTutorial)
				{
					return;
				}
				this.idFood = 0;
				this.Manage.SetState_ListDish_Hotdog["Hotdog" + this.PanSucsageID] = 0;
				base.transform.Find("TacoSpine").gameObject.SetActive(false);
				FoodManage1.instance.Trash.freeze = false;
				FoodManage1.instance.Trash.startingAnimation = "animation";
				FoodManage1.instance.Trash.Initialize(true);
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
				SupportTracking.item_trash++;
				SoundManager.instance.SoundRecycleBin();
			}
		}
	}

	/// <summary>
	/// Adds the final dish price to the current coins and refreshes the coin progress bar.
	/// </summary>
	private void CaculatorCoins()
	{
		GameSetting.Current_Coins += this.PriceFood;
		TopBar.instance.updateProgressCoin();
	}

	/// <summary>
	/// After the delay, shows a combo popup beside g only if the combo count still equals number.
	/// </summary>
	private IEnumerator comboStar(GameObject g, float time, int number)
	{
		yield return new WaitForSeconds(time);
		print(g.name);
		if (GameManage.coutCombo == number)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
			gameObject.transform.parent = g.transform.parent;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = g.transform.localPosition;
			gameObject.GetComponent<ComboController>().numberCombo = number;
			gameObject.SetActive(true);
		}
		yield break;
	}

	/// <summary>
	/// Combo popups appear only on coin levels. They are placed at g's local position under g's
	/// parent.
	/// </summary>
	private void CallCombo(GameObject g, int number)
	{
		if (!GameSetting.LevelCoin())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(UIGamePlayHandle.Instance.Combo, Vector3.one, Quaternion.identity);
		gameObject.transform.parent = g.transform.parent;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = g.transform.localPosition;
		gameObject.GetComponent<ComboController>().numberCombo = number;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Marks this fried slot as filled (1), shows its image and sets idFood to 13 so the station
	/// can serve guacamole. This reverses the reset done after serving it.
	/// </summary>
	private void updateMachine()
	{
		int index = base.gameObject.GetComponent<Fried>().index;
		this.Manage.List_Fried["Fried" + index] = 1;
		base.gameObject.GetComponent<Image>().enabled = true;
		this.idFood = 13;
		this.Manage.StateMachine["Machine"] = 0;
	}

	/// <summary>
	/// Shows a "-3" popup on the recycle bin and refreshes coin progress for the listed isFinish
	/// values. It adds 3 to numCoinBin only while coins are positive and does not change
	/// Current_Coins itself.
	/// </summary>
	private void SubCoinRecycleBin()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
		gameObject.transform.parent = this.Manage.RecycleBin.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.GetComponent<BonusController>().textCoin.text = "-" + 3;
		gameObject.SetActive(true);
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
	/// Counts a topping for every dish with extras. Ids 1, 3, 12 and 13 are plain, while 2 adds
	/// rice and 4–9 add taco toppings.
	/// </summary>
	private void OnAddScoreTopping()
	{
		if (this.idFood != 1 && this.idFood != 3 && this.idFood != 12 && this.idFood != 13)
		{
			AchievementControl.AchievementAndDailyGoalTopping();
		}
	}
}
