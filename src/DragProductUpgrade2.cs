/*
 * Each entry is a shop button for one upgradeable bakery item. Start reads the item's current
 * level from saved game data, shows the icon for that level, and uses LoadInfo to read the next
 * rank's coin price, gem price, unlock level, name and recommend flag from the UpgradeDonut table.
 * It then compares the player's open level, coins and gems with those values and picks a locked,
 * greyed, active or recommended style. A click shows an info popup for a locked item, or fills a
 * SetInfoProduct2 popup with current and next values read by ShowInfo. ShowConvertPopup covers a
 * coin shortfall by spending gems at GameConstan.exchangeRate. The fields price, priceGem,
 * levelUnlock and indexRecoment are shared state, and LoadInfo must set them before the status
 * checks read them.
 */
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragProductUpgrade2 : MonoBehaviour
{
	/// <summary>
	/// Sets the database path and opens _conn. Outside Android the file sits under dataPath. On
	/// Android it sits under persistentDataPath, and when it is missing the copy packaged in the
	/// app's assets is read through WWW and written there once. Any exception is only logged, so
	/// _conn can be left unopened or null, and the callers go on to use it.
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

			if (!File.Exists(path))
			{
				WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);

				// This empty loop spins until the WWW read finishes, so the frame waits here;
				// File.WriteAllBytes needs the complete bytes.
				while (!load.isDone)
				{

				}

				File.WriteAllBytes(path, load.bytes);
			}

			// A database path stored in PlayerPrefs under this key takes priority, but only if
			// that file still exists; otherwise the path resolved above is used.
			if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
			{
				_conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
			}
			else
			{
				_conn = new SqliteConnection("URI=file:" + path);
			}

			_conn.Open();
		}
		catch (System.Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	/// <summary>
	/// Level icon slots for each item type. Slots 0 to 2 hold levels 1 to 3 (levels 2 to 4 for
	/// DishDonut), and Start turns on slot 4 when the item is at its top level, so each array needs
	/// at least five entries.
	/// </summary>
	[SerializeField]
	private GameObject[] Pan_DonutLv, DishDonutLv, Vanilla, Chocolate, ChocolateIcing, Sugar, Jelly, Swirl, Holes, HolesMachine, CoffeLv, CoffeMachineLv;

	[SerializeField]
	private GameObject iconLock;

	/// <summary>
	/// Player level needed to buy the next rank. LoadInfo sets it from column 3; Start and
	/// updateState compare it with GameConstan.GetLevelOpen().
	/// </summary>
	public int levelUnlock;
	/// <summary>
	/// Set by the status check. ClickButton reads it to choose between the info popup and the
	/// upgrade popup.
	/// </summary>
	public bool unlock = false;
	/// <summary>
	/// LoadInfo fills this from column 4, but each case in Start then replaces it with localized
	/// text, so the localized name is the one shown and logged.
	/// </summary>
	private string _nameItem;
	private string path = string.Empty;

	/// <summary>
	/// Example: a PanDonut at level 2 shows slot 1 with sprite "pan-donut2" and hides the other two
	/// slots. It then loads rank 3, so the price panels show the cost of the next level. At level 3
	/// there is no query; both price panels are hidden and slot 4 is shown, price keeps whatever
	/// value it held before (0 on a first run), and priceGem and indexRecoment are 0.
	/// </summary>
	private void Start()
	{
		priceGem = 0;
		indexRecoment = 0;
		switch (_type)
		{
			case Product_Type2.PanDonut:
				// The saved level is copied into GameSetting, where OnShowPopupUpgrade later reads
				// it.
				GameSetting.Round_Pan_Num = DonutData.GetValues("PanDonut");

				for (int i = 0; i < 3; i++)
				{
					if (i == (GameSetting.Round_Pan_Num - 1))
					{
						Pan_DonutLv[i].SetActive(true);
						Pan_DonutLv[i].GetComponent<Image>().sprite = LoadImage("pan-donut" + GameSetting.Round_Pan_Num);
					}
					else
					{
						Pan_DonutLv[i].SetActive(false);
					}
				}

				if (GameSetting.Round_Pan_Num < 3)
				{
					LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
					// A nonzero gem price selects the panel that shows both coin and gem costs;
					// otherwise only the coin panel built around txtPrice is shown.
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Pan_DonutLv[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item53");

				break;

			case Product_Type2.DishDonut:

				// DishDonut is read from PlayerPrefsX with a default of 2. Its levels run from 2
				// to 4, so the slot index is level minus 2, and LoadInfo is passed the current
				// level as the rank, not level plus 1. Example: level 2 gives slot 0 and rank 2;
				// level 4 skips the query and shows slot 4.
				GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("DonutDishDonut", 2);


				for (int i = 0; i < 3; i++)
				{
					if (i == (GameSetting.Dish_Bugger_Num - 2))
					{
						DishDonutLv[i].SetActive(true);
					}
					else
					{
						DishDonutLv[i].SetActive(false);
					}
				}
				if (GameSetting.Dish_Bugger_Num < 4)
				{
					LoadInfo(idProduct, GameSetting.Dish_Bugger_Num);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					DishDonutLv[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item54");
				break;

			case Product_Type2.Vanilla:

				DonutData.VanillaUp = DonutData.GetValues("VanillaUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.VanillaUp - 1))
					{
						Vanilla[i].SetActive(true);
						Vanilla[i].GetComponent<Image>().sprite = LoadImage("vanilla-donut" + DonutData.VanillaUp);
					}
					else
					{
						Vanilla[i].SetActive(false);
					}
				}

				if (DonutData.VanillaUp < 3)
				{
					LoadInfo(idProduct, DonutData.VanillaUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Vanilla[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item55");
				break;

			case Product_Type2.Chocolate:
				DonutData.ChocolateUp = DonutData.GetValues("ChocolateUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.ChocolateUp - 1))
					{
						Chocolate[i].SetActive(true);
						Chocolate[i].GetComponent<Image>().sprite = LoadImage("chocolate-donut" + DonutData.ChocolateUp);
					}
					else
					{
						Chocolate[i].SetActive(false);
					}
				}

				if (DonutData.ChocolateUp < 3)
				{
					LoadInfo(idProduct, DonutData.ChocolateUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Chocolate[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item56");
				break;

			case Product_Type2.ChocolateIcing:

				DonutData.ChocolateIcingUp = DonutData.GetValues("ChocolateIcingUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.ChocolateIcingUp - 1))
					{
						ChocolateIcing[i].SetActive(true);
						ChocolateIcing[i].GetComponent<Image>().sprite = LoadImage("chocolate-icing" + DonutData.ChocolateIcingUp);
					}
					else
					{
						ChocolateIcing[i].SetActive(false);
					}
				}

				if (DonutData.ChocolateIcingUp < 3)
				{
					LoadInfo(idProduct, DonutData.ChocolateIcingUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					ChocolateIcing[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item58");
				break;

			case Product_Type2.Sugar:

				DonutData.SugarUp = DonutData.GetValues("SugarUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.SugarUp - 1))
					{
						Sugar[i].SetActive(true);
						Sugar[i].GetComponent<Image>().sprite = LoadImage("sugar" + DonutData.SugarUp);
					}
					else
					{
						Sugar[i].SetActive(false);
					}
				}

				if (DonutData.SugarUp < 3)
				{
					LoadInfo(idProduct, DonutData.SugarUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Sugar[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item57");
				break;

			case Product_Type2.Jelly:

				DonutData.JellyUp = DonutData.GetValues("JellyUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.JellyUp - 1))
					{
						Jelly[i].SetActive(true);
						Jelly[i].GetComponent<Image>().sprite = LoadImage("jelly" + DonutData.JellyUp);
					}
					else
					{
						Jelly[i].SetActive(false);
					}
				}
				if (DonutData.JellyUp < 3)
				{
					LoadInfo(idProduct, DonutData.JellyUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Jelly[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item60");
				break;

			case Product_Type2.Swirl:

				DonutData.SwirlUp = DonutData.GetValues("SwirlUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.SwirlUp - 1))
					{
						Swirl[i].SetActive(true);
						Swirl[i].GetComponent<Image>().sprite = LoadImage("swirl" + DonutData.SwirlUp);
					}
					else
					{
						Swirl[i].SetActive(false);
					}
				}
				if (DonutData.SwirlUp < 3)
				{
					LoadInfo(idProduct, DonutData.SwirlUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Swirl[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item59");
				break;

			case Product_Type2.Holes:
				DonutData.HoleUp = DonutData.GetValues("HoleUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.HoleUp - 1))
					{
						Holes[i].SetActive(true);
						Holes[i].GetComponent<Image>().sprite = LoadImage("donut-hole" + DonutData.HoleUp);
					}
					else
					{
						Holes[i].SetActive(false);
					}
				}

				if (DonutData.HoleUp < 3)
				{
					LoadInfo(idProduct, DonutData.HoleUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					Holes[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item62");
				break;

			case Product_Type2.HoleMachine:
				DonutData.HoleMachineUp = DonutData.GetValues("HoleMachineUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.HoleMachineUp - 1))
					{
						HolesMachine[i].SetActive(true);
						// Every hole-machine level uses the same sprite key; only the active slot
						// changes.
						HolesMachine[i].GetComponent<Image>().sprite = LoadImage("machine0");
					}
					else
					{
						HolesMachine[i].SetActive(false);
					}
				}

				if (DonutData.HoleMachineUp < 3)
				{
					LoadInfo(idProduct, DonutData.HoleMachineUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					HolesMachine[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item61");
				break;

			case Product_Type2.Coffe:
				DonutData.CoffeUp = DonutData.GetValues("CoffeUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.CoffeUp - 1))
					{
						CoffeLv[i].SetActive(true);
						CoffeLv[i].GetComponent<Image>().sprite = LoadImage("coffe" + DonutData.CoffeUp);
					}
					else
					{
						CoffeLv[i].SetActive(false);
					}
				}

				if (DonutData.CoffeUp < 3)
				{
					LoadInfo(idProduct, DonutData.CoffeUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					CoffeLv[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item64");
				break;

			case Product_Type2.CoffeMachine:
				DonutData.CoffeMachineUp = DonutData.GetValues("CoffeMachineUp");

				for (int i = 0; i < 3; i++)
				{
					if (i == (DonutData.CoffeMachineUp - 1))
					{
						CoffeMachineLv[i].SetActive(true);
						CoffeMachineLv[i].GetComponent<Image>().sprite = LoadImage("coffe-machine" + DonutData.CoffeMachineUp);
					}
					else
					{
						CoffeMachineLv[i].SetActive(false);
					}
				}

				if (DonutData.CoffeMachineUp < 3)
				{
					LoadInfo(idProduct, DonutData.CoffeMachineUp + 1);
					if (priceGem > 0)
					{
						txtPriceCoin.text = price.ToString();
						txtPriceGem.text = priceGem.ToString();
						objPriceAll.SetActive(true);
						objPrice.SetActive(false);
					}
					else
					{
						objPriceAll.SetActive(false);
						objPrice.SetActive(true);
					}
				}
				else
				{
					objPriceAll.SetActive(false);
					objPrice.SetActive(false);
					CoffeMachineLv[4].SetActive(true);
				}
				_nameItem = LocalizationText.GetText("item63");
				break;
		}
		
		// Style rules: when the item is unlocked it starts active, and it is greyed if gems are
		// below priceGem or if coins plus leftover gems converted to coins are below price.
		// Example with an exchangeRate of 50: coins 100, gems 10, priceGem 2, price 400 gives
		// goldGem (10-2)*50 = 400, and 100+400 ≥ 400, so the entry stays active. A locked item is
		// greyed and its button animation is turned off.
		if (GameConstan.GetLevelOpen() >= levelUnlock)
		{
			iconLock.SetActive(false);
			animate.enabled = true;
			unlock = true;
			SetStatusActive();

			var _coin = GameConstan.GetCoin();
			if (GameConstan.GetGem() < priceGem)
			{
				SetStatusDeacive();
			}
			else
			{
				var goldGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
				var gemQuantity = (price - _coin) / GameConstan.exchangeRate;
				if (_coin + goldGem < price)
				{
					SetStatusDeacive();
				}
			}
		}
		else
		{
			iconLock.SetActive(true);
			SetStatusDeacive();
			unlock = false;
			animate.enabled = false;
		}

		// This runs after the status logic, so a recommended item always gets the recommend style,
		// even when it is greyed or locked.
		if (indexRecoment == 1)
		{
			recoment.SetActive(true);
			SetStatusRecoment();
		}
		else
		{
			recoment.SetActive(false);
		}
	}

	public int idProduct;
	public SqliteConnection _conn;
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;
	public Text txtPrice, txt1, txt2, txt3, txt4, txtPriceCoin, txtPriceGem;
	public GameObject objPrice, objPriceAll, recoment;
	/// <summary>
	/// Opens a new connection through ConnectDB on every call and closes it again. The Rank is
	/// matched against index, and both parameters are bound as strings. Columns used: 5 is the coin
	/// price, 3 the unlock level, 4 the name, 6 the gem price and 7 the recommend flag. If no row
	/// matches, every field keeps its previous value; if several rows match, the last one wins.
	/// </summary>
	protected void LoadInfo(int id, int index)
	{
		ConnectDB();

		string sql_Conn = "select * from UpgradeDonut where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(sql_Conn, _conn);
		_cmd.Parameters.AddWithValue("@id", id.ToString());
		_cmd.Parameters.AddWithValue("@rank", index.ToString());
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			txtPrice.text = _reader.GetInt32(5).ToString();
			price = _reader.GetInt32(5);
			levelUnlock = _reader.GetInt32(3);
			_nameItem = _reader.GetString(4);
			
			priceGem = _reader.GetInt32(6);

			indexRecoment = _reader.GetInt32(7);
		}
		_reader.Close();
		_conn.Close();
	}
	/// <summary>
	/// Clicks are ignored while UpgradeManage.isEffectUpgrade is set. A locked entry opens the
	/// shared info popup titled with the item name. An unlocked entry opens the upgrade popup,
	/// except when iconBest is active.
	/// </summary>
	public void ClickButton()
	{
		if (UpgradeManage.isEffectUpgrade)	return;

		if (!unlock)
		{
			UpgradeManage.intance.PopupInfo.SetActive(true);
			UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
		}
		else
		{
			if (iconBest.active == true)
			{
				return;
			}

			OnShowPopupUpgrade();
			SoundManager.instance.SoundButtonClick();
		}
	}

	public GameObject popupInfo;
	/// <summary>
	/// Set only in OnShowPopupUpgrade. ShowConvertPopup's confirm callback calls
	/// infoProduct.Upgrade, so that popup must have been shown at least once before the callback
	/// runs.
	/// </summary>
	private SetInfoProduct2 infoProduct;
	public Product_Type2 _type;
	public Image coinIcon;
	public GameObject iconBest;
	public AnimationButton animate;

	/// <summary>
	/// Passes this entry, its prices, its id and its name to the SetInfoProduct2 popup, then fills
	/// the comparison texts. Ingredient types put column 2 of the current rank into txt1 and of the
	/// next rank into txt2. Machine types put the level numbers into txt1 and txt2 and the column 2
	/// values into txt3 and txt4. setNew is parsed back from the text ShowInfo wrote, so it holds
	/// the next rank's column 2 value when that row exists.
	/// </summary>
	private void OnShowPopupUpgrade()
	{
		infoProduct = popupInfo.GetComponent<SetInfoProduct2>();
		infoProduct.dragProduct = this;
		infoProduct._price = price;
		infoProduct._priceGem = priceGem;
		infoProduct.idProductItem = idProduct;
		infoProduct.nameItem.text = _nameItem;

		switch (_type)
		{
			case Product_Type2.PanDonut:
				infoProduct._typeName = _type;

				int valTmp = GameSetting.Round_Pan_Num;
				txt1.text = GameSetting.Round_Pan_Num.ToString();

				// Trace: at level 1, txt1 shows "1" and txt2 shows "2". At level 2, valTmp becomes
				// 1, so both txt1 and txt2 show "2".
				if (GameSetting.Round_Pan_Num == 2)
				{
					valTmp = 1;
				}
				txt2.text = (valTmp + 1).ToString();
				ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
				ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
				infoProduct.setNew = int.Parse(txt4.text);
				break;
			// DishDonut shows only the two level numbers; it queries nothing and leaves setNew
			// unchanged.
			case Product_Type2.DishDonut:
				infoProduct._typeName = _type;

				int strTmp = GameSetting.Dish_Bugger_Num;
				txt1.text = strTmp.ToString();
				txt2.text = (strTmp + 1).ToString();
				break;
			case Product_Type2.Vanilla:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.VanillaUp, txt1);
				ShowInfo(idProduct, DonutData.VanillaUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Chocolate:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.ChocolateUp, txt1);
				ShowInfo(idProduct, DonutData.ChocolateUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.ChocolateIcing:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.ChocolateIcingUp, txt1);
				ShowInfo(idProduct, DonutData.ChocolateIcingUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Sugar:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.SugarUp, txt1);
				ShowInfo(idProduct, DonutData.SugarUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Jelly:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.JellyUp, txt1);
				ShowInfo(idProduct, DonutData.JellyUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Swirl:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.SwirlUp, txt1);
				ShowInfo(idProduct, DonutData.SwirlUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Coffe:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.CoffeUp, txt1);
				ShowInfo(idProduct, DonutData.CoffeUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.Holes:
				infoProduct._typeName = _type;
				ShowInfo(idProduct, DonutData.HoleUp, txt1);
				ShowInfo(idProduct, DonutData.HoleUp + 1, txt2);
				infoProduct.setNew = int.Parse(txt2.text);
				break;
			case Product_Type2.CoffeMachine:
				infoProduct._typeName = _type;
				txt1.text = DonutData.CoffeMachineUp.ToString();
				txt2.text = (DonutData.CoffeMachineUp + 1).ToString();
				ShowInfo(idProduct, DonutData.CoffeMachineUp, txt3);
				ShowInfo(idProduct, DonutData.CoffeMachineUp + 1, txt4);
				infoProduct.setNew = int.Parse(txt4.text);
				break;
			case Product_Type2.HoleMachine:
				infoProduct._typeName = _type;
				txt1.text = DonutData.HoleMachineUp.ToString();
				txt2.text = (DonutData.HoleMachineUp + 1).ToString();
				ShowInfo(idProduct, DonutData.HoleMachineUp, txt3);
				ShowInfo(idProduct, DonutData.HoleMachineUp + 1, txt4);
				infoProduct.setNew = int.Parse(txt4.text);
				break;
			default:
				break;
		}

		// Applied again after the switch so that a type reaching default still gets its type name
		// set before the popup opens.
		infoProduct._typeName = _type;
		popupInfo.SetActive(true);

	}

	/// <summary>
	/// Re-runs Start after an upgrade, so the icons, the next-rank prices and the status are all
	/// read again from the new saved level.
	/// </summary>
	public void updateGrade()
	{
		Start();
	}

	/// <summary>
	/// Repeats only the status and recommend part of Start, using the cached price, priceGem,
	/// levelUnlock and indexRecoment without a query; it suits a change in coins, gems or player
	/// level.
	/// </summary>
	public void updateState()
	{
		if (GameConstan.GetLevelOpen() >= levelUnlock)
		{
			iconLock.SetActive(false);
			animate.enabled = true;
			unlock = true;
			SetStatusActive();

			var _coin = GameConstan.GetCoin();

			if (GameConstan.GetGem() < priceGem)
			{
				SetStatusDeacive();
			}
			else
			{
				var goldGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;

				var gemQuantity = (price - _coin) / GameConstan.exchangeRate;
				if (_coin + goldGem < price)
				{
					SetStatusDeacive();
				}
			}
		}
		else
		{
			SetStatusDeacive();
			animate.enabled = false;
			unlock = false;
		}

		if (indexRecoment == 1)
		{
			recoment.SetActive(true);
			SetStatusRecoment();
		}
		else
		{
			recoment.SetActive(false);
		}
	}

	/// <summary>
	/// Same query as LoadInfo, but it only writes column 2 of the matched row into txt. If no row
	/// matches, the text is left unchanged.
	/// </summary>
	protected void ShowInfo(int id, int index, Text txt)
	{
		ConnectDB();

		string sql_Conn = "select * from UpgradeDonut where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(sql_Conn, _conn);
		_cmd.Parameters.AddWithValue("@id", id.ToString());
		_cmd.Parameters.AddWithValue("@rank", index.ToString());
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			txt.text = _reader.GetInt32(2).ToString();
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Looks the sprite up by key in GameSetting.listDonut. A missing key or a thrown exception
	/// returns null, and the caller assigns that null to the Image.
	/// </summary>
	public Sprite LoadImage(string name)
	{
		Sprite _sprite = null;

		try
		{
			GameSetting.listDonut.TryGetValue(name, out _sprite);
		}
		catch (Exception)
		{
		}

		return _sprite;
	}

	/// <summary>
	/// Enabled style: both price backgrounds and the coin icon use the active sprites, and the
	/// price text is white.
	/// </summary>
	protected void SetStatusActive()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
		coinIcon.sprite = UIUpgrade.instance.coinActive;
		txtPrice.color = Color.white;
	}

	/// <summary>
	/// Disabled style: the same two backgrounds and the coin icon use the disabled sprites, and the
	/// price text turns gray.
	/// </summary>
	protected void SetStatusDeacive()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
		coinIcon.sprite = UIUpgrade.instance.coinDeactive;
		txtPrice.color = Color.gray;
	}

	/// <summary>
	/// Recommended style differs from the enabled style only in the background sprite.
	/// </summary>
	public void SetStatusRecoment()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
		coinIcon.sprite = UIUpgrade.instance.coinActive;
		txtPrice.color = Color.white;
	}

	public UIPopupNotEnough uiPopupNotEnough;

	/// <summary>
	/// Example with an exchangeRate of 50: price 400, coins 100, gems 10, priceGem 2. Then goldGem
	/// = 400, so the purchase is possible, and gemQuantity = (400-100)/50 = 6, for a total charge
	/// of 8 gems. The division rounds up, so a shortfall of 320 gives 7. When gems are not
	/// enough, the popup's action instead opens the gem purchase popup.
	/// </summary>
	public void ShowConvertPopup()
	{
		// coin
		var _coin = GameConstan.GetCoin();

		var goldGem = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;

		var gemQuantity = GameConstan.GemsForCoins(price - _coin);

		if (_coin + goldGem >= price)
		{
			// The callback captures _coin and gemQuantity as they are now, so it charges the
			// amounts computed when the popup was shown, not the balances at the time of the
			// confirm.
			uiPopupNotEnough.onSetData(price, gemQuantity + priceGem);
			uiPopupNotEnough.gameObject.SetActive(true);
			uiPopupNotEnough.onSetEvent(()=> {
				this.isBuyConvert = true;
				GameConstan.BuyUpgrade(_coin, gemQuantity + priceGem, true);
				infoProduct.Upgrade();
				uiPopupNotEnough.gameObject.SetActive(false);

				// The gem change is logged as a negative amount, both in the change log and in the
				// Firebase event, under the localized item name.
				ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE,
					-(gemQuantity + priceGem),
					this._nameItem,
					string.Empty);

				MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, this._nameItem, null, -(gemQuantity + priceGem));
			});
		}
		else
		{
			uiPopupNotEnough.onSetData(price, gemQuantity + priceGem);
			uiPopupNotEnough.gameObject.SetActive(true);
			uiPopupNotEnough.onSetEvent(() => {
				uiPopupNotEnough.gameObject.SetActive(false);
				GameSetting.gemPopupShow();
			});
		}
	}

	/// <summary>
	/// Set to true in the convert confirm callback; nothing in this class resets it.
	/// </summary>
	public bool isBuyConvert = false;
	/// <summary>
	/// Coin price of the next rank, kept from the last LoadInfo that found a row.
	/// </summary>
	private int price = 0;
	private int priceGem = 0;
	/// <summary>
	/// Recommend flag from column 7; a value of 1 shows the recommend badge and style.
	/// </summary>
	public int indexRecoment;
}
