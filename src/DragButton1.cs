/*
 * Turns taps on kitchen objects into changes of the shared kitchen state in GameManage and
 * FoodManage1, for the food, pan, machine or topping picked by FoodID. On enable, each instance
 * reads cooking times from a local SQLite table of upgrade values into MexicanData and sets up the
 * soda clocks. Half a second after Start, it loads the selling price for its own food.
 * OnPointerDown finds the first slot in the matching dish or pan state dictionary that is in the
 * right state, moves it to the next state, and plays the Spine animation and sound for it. Burnt
 * pan contents can be thrown into the trash, and on some levels that calls TopBar's game-lost
 * routine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragButton1 : MonoBehaviour, IPointerDownHandler
{
	/// <summary>
	/// Unity stores enum fields by their integer value, so inserting or reordering members shifts
	/// every FoodID already assigned in the inspector.
	/// </summary>
	public enum Function
	{
		FoodOder,
		Coke,
		MachineGuacamol,
		Burrito,
		Taco,
		Cheese,
		MeatTaco,
		MeatBurrito,
		Soda,
		Salad,
		PanTaco,
		PanBurrito,
		Tomato,
		Rice
	}

	/// <summary>
	/// Opened again by every LoadPrice call and closed at its end, so it stays open only while one
	/// query runs.
	/// </summary>
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	/// <summary>
	/// Checked and cleared by the PanTaco branch: when it is true, a tap moves the cooked meat onto
	/// a dish.
	/// </summary>
	public bool TacoCompletel;

	public bool BurritoComplete;

	/// <summary>
	/// When a pan is not complete but this is true, a tap throws its contents away, which also sets
	/// GameSetting.hasBin.
	/// </summary>
	public bool burn;

	/// <summary>
	/// Index of the square-pan slot this pan object stands for; it picks the "Sausage" key, the
	/// clock and the meat Spine it resets.
	/// </summary>
	public int PanSucsageID;

	/// <summary>
	/// Index of the round-pan slot, used the same way with the "Meat" keys and Clock_Round.
	/// </summary>
	public int PanMeatID;

	public Dictionary<string, int> StateCoke;

	private string path = string.Empty;

	/// <summary>
	/// Window in seconds that doubleClickEvent waits for a second tap before it decides.
	/// </summary>
	private float clickdelay = 0.5f;

	/// <summary>
	/// These four are static, so every instance shares them and the last one to run Start or
	/// LoadTimeCook sets them.
	/// </summary>
	public static string nameGlass;

	public static string nameMachine;

	public static float timeMachine;

	public static float timeGlass;

	/// <summary>
	/// Taps counted during the current double-tap window; doubleClickEvent sets it back to 0.
	/// </summary>
	private float clicked;

	public Function FoodID;

	protected int Price;

	protected GameManage _manage;

	/// <summary>
	/// On Android the database file is expected in persistentDataPath. If it is not there yet, it
	/// is copied out of the APK's assets through a jar:file URL, and the busy loop blocks the main
	/// thread until the read ends. A path saved under the PlayerPrefs key wins over this one, but
	/// only if that file exists. Any exception is only logged, so _conn can stay null or unopened,
	/// and the next command on it fails in the caller.
	/// </summary>
	public void ConnectDB()
	{
		try
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}
			if (!System.IO.File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				System.IO.File.WriteAllBytes(path, wWW.bytes);
			}
			if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
			{
				_conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
			}
			else
			{
				_conn = new SqliteConnection("URI=file:" + path);
			}
			_conn.Open();
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Reads the UpgradeMexican row for this product id and rank, and stores its third column in
	/// Price. Both parameters are bound as strings. Price is set once per row in the loop's step,
	/// so with several rows the last one wins, and with no rows Price keeps its old value. Example:
	/// LoadPrice(14, 2) leaves the soda machine's rank-2 value in Price.
	/// </summary>
	protected void LoadPrice(int id, int index)
	{
		ConnectDB();
		string cmdText = "select * from UpgradeMexican where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(cmdText, _conn);
		_cmd.Parameters.AddWithValue("@id", id.ToString());
		_cmd.Parameters.AddWithValue("@rank", index.ToString());
		for (_reader = _cmd.ExecuteReader(); _reader.Read(); Price = _reader.GetInt32(2))
		{
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// StateCoke is made fresh each time, so the key "Coke" is absent when it is added and the Add
	/// never throws.
	/// </summary>
	private void OnEnable()
	{
		StateCoke = new Dictionary<string, int>();
		// Must run before CokeUpgrade, which sets the soda clocks from MexicanData.TimeSoda filled
		// in here.
		LoadTimeCook();
		if (!StateCoke.ContainsKey("Coke"))
		{
			StateCoke.Add("Coke", 0);
		}
		else
		{
			StateCoke.Add("Coke", 0);
		}
		CokeUpgrade();
	}

	/// <summary>
	/// Each LoadPrice call overwrites Price, so every value is copied into MexicanData right after
	/// its own query. Pan times are keyed by how many pans there are, and machine times by the
	/// machine's upgrade level.
	/// </summary>
	private void LoadTimeCook()
	{
		LoadPrice(14, MexicanData.SodaMachineUp);
		MexicanData.TimeSoda = Price;
		LoadPrice(1, GameSetting.Round_Pan_Num);
		MexicanData.TimeBurrito = Price;
		LoadPrice(2, GameSetting.Square_Pan_Num);
		MexicanData.TimeTaco = Price;
		LoadPrice(15, MexicanData.GuacamolMachineUp);
		MexicanData.TimeMachineGuacamol = Price;
		// Example: with TimeSoda 10 at level 1, timeGlass = 1 / (10 / 1.967) - 0.1, about 0.097,
		// and timeMachine = 1 / (10 / 2.2) = 0.22. Levels 1 and 2 use the same divisor, and any
		// other level uses 2.167.
		if (MexicanData.SodaMachineUp == 1)
		{
			timeGlass = 1f / (MexicanData.TimeSoda / 1.967f) - 0.1f;
		}
		else if (MexicanData.SodaMachineUp == 2)
		{
			timeGlass = 1f / (MexicanData.TimeSoda / 1.967f) - 0.1f;
		}
		else
		{
			timeGlass = 1f / (MexicanData.TimeSoda / 2.167f) - 0.1f;
		}
		timeMachine = 1f / (MexicanData.TimeSoda / 2.2f);
	}

	/// <summary>
	/// Only foods that are sold get a price here. Pan, dish and order entries fall outside the
	/// switch and leave MexicanData unchanged. Each case passes the item's current upgrade level as
	/// the rank.
	/// </summary>
	private void LoadPriceItem()
	{
		switch (FoodID)
		{
		case Function.Burrito:
			LoadPrice(17, MexicanData.BurritoUp);
			MexicanData.PriceBurrito = Price;
			break;
		case Function.Taco:
			LoadPrice(6, MexicanData.TacoUp);
			MexicanData.PriceTaco = Price;
			break;
		case Function.Cheese:
			LoadPrice(7, MexicanData.CheeseUp);
			MexicanData.PriceCheese = Price;
			break;
		case Function.Salad:
			LoadPrice(9, MexicanData.SaladUp);
			MexicanData.PriceSalad = Price;
			break;
		case Function.Coke:
			LoadPrice(13, MexicanData.SodaUp);
			MexicanData.PriceSoda = Price;
			break;
		case Function.MachineGuacamol:
			LoadPrice(10, MexicanData.GuacamolUp);
			MexicanData.PriceGuacamol = Price;
			break;
		case Function.Tomato:
			LoadPrice(16, MexicanData.TomatoUp);
			MexicanData.PriceTomato = Price;
			break;
		case Function.Rice:
			LoadPrice(5, MexicanData.RiceUp);
			MexicanData.PriceRice = Price;
			break;
		case Function.MeatTaco:
			LoadPrice(11, MexicanData.MeatTacoUp);
			MexicanData.PriceMeatTaco = Price;
			break;
		case Function.MeatBurrito:
			LoadPrice(8, MexicanData.MeatBurritoUp);
			MexicanData.PriceMeatBurrito = Price;
			break;
		}
	}

	/// <summary>
	/// The glass animation name takes a suffix only at soda level 2 or 3, for example "animation3".
	/// Any other level keeps the plain "animation".
	/// </summary>
	private void Start()
	{
		string empty = string.Empty;
		if (MexicanData.SodaUp == 2)
		{
			empty = "2";
		}
		else if (MexicanData.SodaUp == 3)
		{
			empty = "3";
		}
		nameGlass = "animation" + empty;
		nameMachine = "animation";
		// Invoke finds the method by its name string, so renaming LoadPriceItem silently stops the
		// price load.
		Invoke("LoadPriceItem", 0.5f);
	}

	/// <summary>
	/// Looks up the object tagged "GameController" once and caches its GameManage. If no object has
	/// that tag, the lookup throws on first use.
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
	/// Does nothing while decorate mode is on. Each case scans its dishes or pans from index 0 and
	/// changes only the first slot in a matching state, then leaves the loop through break. If no
	/// slot matches, the tap has no effect, apart from the sound and tutorial step that some cases
	/// play regardless.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if (GameSetting.isDecorate)
		{
			return;
		}
		switch (FoodID)
		{
		case Function.MachineGuacamol:
			// A tap only starts the machine when its state is 0. The tap sound plays either way.
			if (Manage.StateMachine["Machine"] == 0)
			{
				ClickMachineGuacamol();
			}
			SoundManager.instance.Sound_TapFood();
			break;
		case Function.Burrito:
			// Puts a new burrito base on the first empty dish (0 becomes 1). From there,
			// PanBurrito moves it to 2 and Rice moves it to 3.
			for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
			{
				if (Manage.SetState_ListDish_Bugger["Bugger" + j] == 0)
				{
					Manage.SetState_ListDish_Bugger["Bugger" + j] = 1;
					SetSpineDishBurrito(j, "0", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			if (TutorialRes2.isTutorial)
			{
				TutorialRes2.instance.SetStep(1);
			}
			break;
		case Function.Taco:
			for (int num = 0; num < GameSetting.Dish_Hotdog_Num; num++)
			{
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + num] == 0)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + num] = 1;
					SetSpineDishTaco(num, "0", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			break;
		case Function.Cheese:
			// Per dish, the states are tried in the order 2, 3, 5, 9, moving to 6, 7, 8, 10
			// respectively. idFood is updated to the food the dish now holds. Example: a dish in
			// state 3 goes to 7 with idFood 6 and plays animation "11".
			for (int k = 0; k < GameSetting.Dish_Hotdog_Num; k++)
			{
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + k] == 2)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + k] = 6;
					Manage.ListDish_Hotdog[k].GetComponent<DragOderFood1>().idFood = 99;
					SetSpineDishTaco(k, "2", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + k] == 3)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + k] = 7;
					Manage.ListDish_Hotdog[k].GetComponent<DragOderFood1>().idFood = 6;
					SetSpineDishTaco(k, "11", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + k] == 5)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + k] = 8;
					Manage.ListDish_Hotdog[k].GetComponent<DragOderFood1>().idFood = 7;
					SetSpineDishTaco(k, "9", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + k] == 9)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + k] = 10;
					Manage.ListDish_Hotdog[k].GetComponent<DragOderFood1>().idFood = 9;
					SetSpineDishTaco(k, "13", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			break;
		case Function.Tomato:
			// Transitions: 2 to 5, 6 to 8, 3 to 9, 7 to 10. All three topping cases can end in
			// state 10 (idFood 9), whatever order the toppings were added in.
			for (int l = 0; l < GameSetting.Dish_Hotdog_Num; l++)
			{
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + l] == 2)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + l] = 5;
					Manage.ListDish_Hotdog[l].GetComponent<DragOderFood1>().idFood = 5;
					SetSpineDishTaco(l, "4", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + l] == 6)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + l] = 8;
					Manage.ListDish_Hotdog[l].GetComponent<DragOderFood1>().idFood = 7;
					SetSpineDishTaco(l, "5", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + l] == 3)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + l] = 9;
					Manage.ListDish_Hotdog[l].GetComponent<DragOderFood1>().idFood = 8;
					SetSpineDishTaco(l, "7", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + l] == 7)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + l] = 10;
					Manage.ListDish_Hotdog[l].GetComponent<DragOderFood1>().idFood = 9;
					SetSpineDishTaco(l, "8", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			break;
		case Function.Rice:
			for (int m = 0; m < GameSetting.Dish_Bugger_Num; m++)
			{
				if (Manage.SetState_ListDish_Bugger["Bugger" + m] == 2)
				{
					Manage.SetState_ListDish_Bugger["Bugger" + m] = 3;
					Manage.ListDish_Bugger[m].GetComponent<DragOderFood1>().idFood = 2;
					SetSpineDishBurrito(m, "2", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			break;
		case Function.Salad:
			// Transitions: 2 to 3, 6 to 7, 5 to 9, 8 to 10. The 6 to 7 step gives the same result
			// as Cheese's 3 to 7.
			for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
			{
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 2)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 3;
					Manage.ListDish_Hotdog[i].GetComponent<DragOderFood1>().idFood = 4;
					SetSpineDishTaco(i, "3", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 6)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 7;
					Manage.ListDish_Hotdog[i].GetComponent<DragOderFood1>().idFood = 6;
					SetSpineDishTaco(i, "11", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 5)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 9;
					Manage.ListDish_Hotdog[i].GetComponent<DragOderFood1>().idFood = 8;
					SetSpineDishTaco(i, "10", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
				if (Manage.SetState_ListDish_Hotdog["Hotdog" + i] == 8)
				{
					Manage.SetState_ListDish_Hotdog["Hotdog" + i] = 10;
					Manage.ListDish_Hotdog[i].GetComponent<DragOderFood1>().idFood = 9;
					SetSpineDishTaco(i, "15", false);
					SoundManager.instance.Sound_Tomato();
					GameManage.instance.CheckTaskDisk();
					break;
				}
			}
			break;
		case Function.MeatTaco:
			// Fills the first free square pan (0 becomes 1), starts the looping cook animation for
			// the current upgrade level, for example "Taco-cook2", and starts its clock with
			// TimeTaco, halved when fast cooking is on.
			for (int n = 0; n < GameSetting.Square_Pan_Num; n++)
			{
				if (Manage.SetState_Square_Pan["Sausage" + n] == 0)
				{
					Manage.SetState_Square_Pan["Sausage" + n] = 1;
					SetSpineMeatTaco(n, "Taco-cook" + MexicanData.MeatTacoUp, true);
					Manage.Clock_Square[n].SetActive(true);
					Manage.Clock_Square[n].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeTaco;
					if (GameConstan.fastCooking)
					{
						Manage.Clock_Square[n].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeTaco / 2;
					}
					SoundManager.instance.Sound_TapFood();
					break;
				}
			}
			break;
		case Function.MeatBurrito:
			// Same as MeatTaco, but for the round pans, with the "Meat" keys and TimeBurrito.
			for (int num2 = 0; num2 < GameSetting.Round_Pan_Num; num2++)
			{
				if (Manage.SetState_Round_Pan["Meat" + num2] == 0)
				{
					Manage.SetState_Round_Pan["Meat" + num2] = 1;
					SetSpineMeatBurrito(num2, "Burrito-cook" + MexicanData.MeatBurritoUp, true);
					Manage.Clock_Round[num2].SetActive(true);
					Manage.Clock_Round[num2].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeBurrito;
					if (GameConstan.fastCooking)
					{
						Manage.Clock_Round[num2].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeBurrito / 2;
					}
					SoundManager.instance.Sound_Meat();
					break;
				}
			}
			if (TutorialRes2.isTutorial)
			{
				TutorialRes2.instance.SetStep(2);
			}
			break;
		case Function.PanBurrito:
			// Moves cooked meat onto the first dish in state 1, then frees this pan: it hides the
			// meat, turns the clock off, resets the pan state to 0 and clears BurritoComplete. If
			// no dish is in state 1, the pan stays full and the flag stays set.
			if (BurritoComplete)
			{
				for (int i3 = 0; i3 < GameSetting.Dish_Bugger_Num; i3++)
				{
					if (Manage.SetState_ListDish_Bugger["Bugger" + i3] == 1)
					{
						Manage.SetState_ListDish_Bugger["Bugger" + i3] = 2;
						SetSpineDishBurrito(i3, "1", false);
						Manage.ListDish_Bugger[i3].GetComponent<DragOderFood1>().idFood = 1;
						FoodManage1.instance.ListMeatBurrito[PanMeatID].gameObject.SetActive(false);
						SoundManager.instance.Sound_TapFood();
						BurritoComplete = false;
						Manage.Clock_Round[PanMeatID].SetActive(false);
						Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
						break;
					}
				}
				if (TutorialRes2.isTutorial)
				{
					TutorialRes2.instance.SetStep(3);
				}
			}
			else if (burn)
			{
				// Plays the trash animation once, hides the burnt meat and frees the pan. On
				// levels where LevelNoTrash is true, throwing food away ends the game. Only this
				// path adds to SupportTracking.item_trash.
				FoodManage1.instance.Trash.freeze = false;
				FoodManage1.instance.Trash.startingAnimation = "animation";
				FoodManage1.instance.Trash.Initialize(true);
				SoundManager.instance.SoundRecycleBin();
				SoundManager.instance.Sound_TapFood();
				base.transform.Find("MeatBurSpine").gameObject.SetActive(false);
				Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
				GameSetting.hasBurn = false;
				burn = false;
				GameSetting.hasBin = true;
				if (GameSetting.LevelNoTrash())
				{
					TopBar.instance.CallGameLost();
				}
				SupportTracking.item_trash++;
			}
			break;
		case Function.PanTaco:
			if (TacoCompletel)
			{
				for (int i2 = 0; i2 < GameSetting.Dish_Hotdog_Num; i2++)
				{
					if (Manage.SetState_ListDish_Hotdog["Hotdog" + i2] == 1)
					{
						Manage.SetState_ListDish_Hotdog["Hotdog" + i2] = 2;
						Manage.ListDish_Hotdog[i2].GetComponent<DragOderFood1>().idFood = 3;
						SetSpineDishTaco(i2, "1", false);
						// Unlike the burrito pan, the taco pan is not hidden. Its Spine is reset
						// to the idle "Taco-0" animation.
						SetSpineMeatTaco(PanSucsageID, "Taco-0", false);
						SoundManager.instance.Sound_TapFood();
						TacoCompletel = false;
						Manage.Clock_Square[PanSucsageID].SetActive(false);
						Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
						break;
					}
				}
			}
			else if (burn)
			{
				FoodManage1.instance.Trash.freeze = false;
				FoodManage1.instance.Trash.startingAnimation = "animation";
				FoodManage1.instance.Trash.Initialize(true);
				SoundManager.instance.SoundRecycleBin();
				SetSpineMeatTaco(PanSucsageID, "Taco-0", false);
				Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
				burn = false;
				GameSetting.hasBurn = false;
				GameSetting.hasBin = true;
				if (GameSetting.LevelNoTrash())
				{
					TopBar.instance.CallGameLost();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Does the same as the PanTaco burn branch of OnPointerDown. doubleClickEvent calls it for any
	/// FoodID other than PanBurrito.
	/// </summary>
	private void ThrowTacoTotrash()
	{
		FoodManage1.instance.Trash.freeze = false;
		FoodManage1.instance.Trash.startingAnimation = "animation";
		FoodManage1.instance.Trash.Initialize(true);
		SoundManager.instance.SoundRecycleBin();
		SetSpineMeatTaco(PanSucsageID, "Taco-0", false);
		Manage.SetState_Square_Pan["Sausage" + PanSucsageID] = 0;
		burn = false;
		GameSetting.hasBurn = false;
		GameSetting.hasBin = true;
		if (GameSetting.LevelNoTrash())
		{
			TopBar.instance.CallGameLost();
		}
	}

	/// <summary>
	/// Does the same as the PanBurrito burn branch, except that it does not add to
	/// SupportTracking.item_trash.
	/// </summary>
	private void ThrowBurritoTotrash()
	{
		FoodManage1.instance.Trash.freeze = false;
		FoodManage1.instance.Trash.startingAnimation = "animation";
		FoodManage1.instance.Trash.Initialize(true);
		SoundManager.instance.SoundRecycleBin();
		SoundManager.instance.Sound_TapFood();
		base.transform.Find("MeatBurSpine").gameObject.SetActive(false);
		Manage.SetState_Round_Pan["Meat" + PanMeatID] = 0;
		GameSetting.hasBurn = false;
		burn = false;
		GameSetting.hasBin = true;
		if (GameSetting.LevelNoTrash())
		{
			TopBar.instance.CallGameLost();
		}
	}

	/// <summary>
	/// Only the Coke instance acts here. Soda level 1 shows the single soda and its clock. Levels 2
	/// and 3 start 2 and 3 clocks from the ClockCokeUp arrays. Any other level does nothing. Every
	/// clock starts at TimeSoda, halved when fast cooking is on.
	/// </summary>
	private void CokeUpgrade()
	{
		if (FoodID != Function.Coke)
		{
			return;
		}
		switch (MexicanData.SodaMachineUp)
		{
		case 1:
			Manage.Soda.SetActive(true);
			Manage.ClockCoke.SetActive(true);
			Manage.ClockCoke.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda;
			if (GameConstan.fastCooking)
			{
				Manage.ClockCoke.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda / 2f;
			}
			break;
		case 2:
			for (int j = 0; j < 2; j++)
			{
				Manage.ClockCokeUp1[j].SetActive(true);
				Manage.ClockCokeUp1[j].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda;
				if (GameConstan.fastCooking)
				{
					Manage.ClockCokeUp1[j].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda / 2f;
				}
			}
			break;
		case 3:
			for (int i = 0; i < 3; i++)
			{
				Manage.ClockCokeUp2[i].SetActive(true);
				Manage.ClockCokeUp2[i].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda;
				if (GameConstan.fastCooking)
				{
					Manage.ClockCokeUp2[i].GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeSoda / 2f;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Sets the machine state to 1, so a later tap in OnPointerDown does nothing while it runs. It
	/// also shows the clock and the smoke under the clock's parent.
	/// </summary>
	private void ClickMachineGuacamol()
	{
		Manage.StateMachine["Machine"] = 1;
		Manage.ClockMachine.SetActive(true);
		Manage.ClockMachine.transform.parent.Find("Machine/cookingSmoke").gameObject.SetActive(true);
		Manage.ClockMachine.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeMachineGuacamol;
		if (GameConstan.fastCooking)
		{
			Manage.ClockMachine.GetComponent<TimeCooking1>()._timeNum = MexicanData.TimeMachineGuacamol / 2;
		}
	}

	/// <summary>
	/// Shows a floating "-3" coin label on the recycle bin. The progress bar is refreshed only for
	/// the listed isFinish values. numCoinBin rises by 3 only while the player has coins.
	/// </summary>
	private void SubCoinRecycleBin()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
		gameObject.transform.parent = Manage.RecycleBin.transform;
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

	private void SetSpineDishBurrito(int index, string nameAnim, bool loop)
	{
		// The dish is activated before the animation is set and the skeleton rebuilt through
		// Initialize(true).
		FoodManage1.instance.ListDishBurrito[index].gameObject.SetActive(true);
		FoodManage1.instance.ListDishBurrito[index].startingAnimation = nameAnim;
		FoodManage1.instance.ListDishBurrito[index].Initialize(true);
	}

	private void SetSpineDishTaco(int index, string nameAnim, bool loop)
	{
		FoodManage1.instance.ListDishTaco[index].gameObject.SetActive(true);
		FoodManage1.instance.ListDishTaco[index].startingAnimation = nameAnim;
		FoodManage1.instance.ListDishTaco[index].Initialize(true);
	}

	private void SetSpineMeatBurrito(int index, string nameAnim, bool loop)
	{
		FoodManage1.instance.ListMeatBurrito[index].gameObject.SetActive(true);
		FoodManage1.instance.ListMeatBurrito[index].startingAnimation = nameAnim;
		FoodManage1.instance.ListMeatBurrito[index].startingLoop = loop;
		FoodManage1.instance.ListMeatBurrito[index].Initialize(true);
	}

	/// <summary>
	/// Unlike the other three Spine helpers, this one does not activate the GameObject, so the meat
	/// object must already be active.
	/// </summary>
	private void SetSpineMeatTaco(int index, string nameAnim, bool loop)
	{
		FoodManage1.instance.ListMeatTaco[index].startingAnimation = nameAnim;
		FoodManage1.instance.ListMeatTaco[index].startingLoop = loop;
		FoodManage1.instance.ListMeatTaco[index].Initialize(true);
	}

	/// <summary>
	/// Only the first tap starts the coroutine. Later taps within the window only raise the count.
	/// </summary>
	private void CheckDoubleClick()
	{
		clicked += 1f;
		if (clicked == 1f)
		{
			StartCoroutine("doubleClickEvent");
		}
	}

	/// <summary>
	/// After clickdelay, two or more taps throw the pan's contents away. The short second wait lets
	/// taps still landing in that gap count toward this window, not a new one, before the count
	/// goes back to 0.
	/// </summary>
	private IEnumerator doubleClickEvent()
	{
		yield return new WaitForSeconds(clickdelay);
		if (clicked > 1f)
		{
			if (FoodID == Function.PanBurrito)
			{
				ThrowBurritoTotrash();
			}
			else
			{
				ThrowTacoTotrash();
			}
		}
		yield return new WaitForSeconds(0.05f);
		clicked = 0f;
	}
}
