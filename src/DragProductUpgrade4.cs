/*
 * Drives one upgrade slot on the upgrade screen. Start reads the product's current rank, shows the
 * matching rank graphic, and calls LoadInfo to query the UpgradeSushi table for the next rank's
 * coin price, gem price, unlock level and recommend flag. Those values stay in fields and decide
 * the lock icon, which price panel is visible, and whether the price styling is active, grey or
 * recommended. A click opens either a shared info popup for a locked slot or the upgrade popup,
 * which gets its prices from this slot and its per-rank values from ShowInfo. updateState and
 * ShowConvertPopup reuse the stored prices, so they depend on Start having run first.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class DragProductUpgrade4 : MonoBehaviour
{
	/// <summary>
	/// Database file path built by ConnectDB: the persistent data folder on Android and the
	/// application data folder elsewhere.
	/// </summary>
	private string path = string.Empty;

	public UIPopupNotEnough uiPopupNotEnough;

	/// <summary>
	/// Rank graphics for each type: indices 0 to 2 stand for ranks 1 to 3, and index 4 is switched
	/// on at max rank, so each of these arrays needs at least five entries.
	/// </summary>
	[SerializeField]
	private GameObject[] PanSushi;

	[SerializeField]
	private GameObject[] DishSushi;

	[SerializeField]
	private GameObject[] Rice;

	[SerializeField]
	private GameObject[] Seaweed;

	[SerializeField]
	private GameObject[] Tuna;

	[SerializeField]
	private GameObject[] Salmon;

	[SerializeField]
	private GameObject[] Avocado;

	[SerializeField]
	private GameObject[] Wasabi;

	[SerializeField]
	private GameObject[] Ginger;

	[SerializeField]
	private GameObject[] PanSoup;

	[SerializeField]
	private GameObject[] Soup;

	[SerializeField]
	private GameObject[] Onion;

	[SerializeField]
	private GameObject[] TeaMachine;

	[SerializeField]
	private GameObject[] Tea;

	/// <summary>
	/// Shown while the player's open level is below levelUnlock.
	/// </summary>
	[SerializeField]
	private GameObject iconLock;

	/// <summary>
	/// Overwritten by LoadInfo with column 3 of the next-rank row and compared with
	/// GameConstan.GetLevelOpen() in Start and updateState.
	/// </summary>
	public int levelUnlock;

	/// <summary>
	/// Set by Start and updateState; ClickButton uses it to choose between the info popup and the
	/// upgrade popup.
	/// </summary>
	public bool unlock;

	/// <summary>
	/// LoadInfo fills this from column 4, but Start then replaces it with a localized text, so the
	/// localized name is the one shown and logged.
	/// </summary>
	private string _nameItem;

	public GameObject popupInfo;

	/// <summary>
	/// Matched against the IdProduct column of UpgradeSushi in every query.
	/// </summary>
	public int idProduct;

	/// <summary>
	/// Shared by LoadInfo and ShowInfo; each call reopens it through ConnectDB and closes it before
	/// returning.
	/// </summary>
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	public Text txtPrice;

	public Text txt1;

	public Text txt2;

	public Text txt3;

	public Text txt4;

	public Text txtPriceCoin;

	public Text txtPriceGem;

	/// <summary>
	/// Coin-only price panel, used when the next rank has no gem cost.
	/// </summary>
	public GameObject objPrice;

	/// <summary>
	/// Coin-plus-gem price panel, used when priceGem is above 0.
	/// </summary>
	public GameObject objPriceAll;

	/// <summary>
	/// Badge shown when column 7 of the next-rank row is 1.
	/// </summary>
	public GameObject recoment;

	/// <summary>
	/// Set only in OnShowPopupUpgrade; the purchase callback in ShowConvertPopup calls Upgrade on
	/// it, so the upgrade popup has to have been opened first.
	/// </summary>
	private SetInfoProduct4 infoProduct;

	public Product_Type4 _type;

	public Image coinIcon;

	/// <summary>
	/// While active, a click on an unlocked slot does nothing.
	/// </summary>
	public GameObject iconBest;

	public AnimationButton animate;

	/// <summary>
	/// Set to true when a purchase goes through the gem conversion popup; nothing in this class
	/// resets it.
	/// </summary>
	public bool isBuyConvert;

	/// <summary>
	/// Coin price of the next rank, from column 5.
	/// </summary>
	private int price;

	/// <summary>
	/// Gem price of the next rank, from column 6.
	/// </summary>
	private int priceGem;

	public int indexRecoment;

	/// <summary>
	/// Opens _conn on the game database. If no file exists at the platform path yet, it is first
	/// copied out of the packaged assets. A path stored under the PlayerPrefs key is preferred when
	/// that file exists. Exceptions are only logged, so callers are not told about a failure.
	/// </summary>
	public void ConnectDB()
	{
		try
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				path = string.Concat(Application.dataPath, "/", GameConstan.dataName);
			}
			else
			{
				path = string.Concat(Application.persistentDataPath, "/", GameConstan.dataName);
			}
			// The copy happens only when the file is missing, so later calls reuse the written
			// file.
			if (!File.Exists(path))
			{
				// The jar:file URL points at the asset inside the Android package.
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				// Blocks until the read completes, because the bytes are written straight after.
				while (!wWW.isDone)
				{
				}
				File.WriteAllBytes(path, wWW.bytes);
			}
			// The stored override path wins only while its file still exists; otherwise the
			// default path is used.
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
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Sets up the slot for its current rank; updateGrade calls it again after a rank change.
	/// </summary>
	private void Start()
	{
		// These are reset before the switch because LoadInfo runs only below max rank, and a
		// re-run through updateGrade would otherwise keep the previous rank's gem price and badge.
		priceGem = 0;
		indexRecoment = 0;
		switch (_type)
		{
		case Product_Type4.PanSushi:
		{
			// PanSushi reads its level from PlayerPrefsX with a default of 1, while the other
			// types read GameSetting.
			int panSushiLevel = PlayerPrefsX.GetInt("PanSushiUp", 1);
			// Only the current rank's graphic stays on: level 2 activates index 1 and hides
			// indices 0 and 2, and a level outside 1 to 3 hides all three.
			for (int k = 0; k < 3; k++)
			{
				if (k == panSushiLevel - 1)
				{
					PanSushi[k].SetActive(true);
				}
				else
				{
					PanSushi[k].SetActive(false);
				}
			}
			// The prices shown are for the next rank. At max level LoadInfo is skipped, so price
			// and levelUnlock keep their earlier values, and priceGem and indexRecoment are 0.
			if (panSushiLevel < 3)
			{
				LoadInfo(idProduct, panSushiLevel + 1);
				// When both currencies are due, the two-price panel is filled; otherwise the
				// single panel shows the coin price that LoadInfo already wrote to txtPrice.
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
				PanSushi[4].SetActive(true);
			}
			// Replaces the name LoadInfo read from the table.
			_nameItem = LocalizationText.GetText("627");
			break;
		}
		case Product_Type4.PanSoup:
		{
			int panSoupLevel = PlayerPrefsX.GetInt("PanSoupUp", 1);
			// Unlike the other types, PanSoup keeps every graphic up to the current rank on: level
			// 2 shows indices 0 and 1.
			for (int i = 0; i < 3; i++)
			{
				if (i < panSoupLevel)
				{
					PanSoup[i].SetActive(true);
				}
				else
				{
					PanSoup[i].SetActive(false);
				}
			}
			if (panSoupLevel < 3)
			{
				LoadInfo(idProduct, panSoupLevel + 1);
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
				PanSoup[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item29");
			break;
		}
		case Product_Type4.Soup:
		{
			for (int n = 0; n < 3; n++)
			{
				if (n == GameSetting.SoupUp - 1)
				{
					Soup[n].SetActive(true);
				}
				else
				{
					Soup[n].SetActive(false);
				}
			}
			if (GameSetting.SoupUp < 3)
			{
				LoadInfo(idProduct, GameSetting.SoupUp + 1);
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
				Soup[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("632");
			break;
		}
		case Product_Type4.DishSushi:
		{
			// Level 4 is clamped to 3 only for choosing the graphic. The check below uses the raw
			// value, so 3 and 4 both count as max rank and show DishSushi[4].
			int dishLevel = GameSetting.Dish_Bugger_Num;
			if (dishLevel == 4)
			{
				dishLevel = 3;
			}
			for (int m = 0; m < 3; m++)
			{
				if (m == dishLevel - 1)
				{
					DishSushi[m].SetActive(true);
				}
				else
				{
					DishSushi[m].SetActive(false);
				}
			}
			if (GameSetting.Dish_Bugger_Num < 3)
			{
				LoadInfo(idProduct, GameSetting.Dish_Bugger_Num + 1);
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
				DishSushi[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item25");
			break;
		}
		case Product_Type4.Rice:
		{
			// From here on each case follows the PanSushi pattern, with the rank read from its
			// GameSetting field, its own graphic array and its own localization key.
			for (int i = 0; i < 3; i++)
			{
				if (i == GameSetting.RiceUp - 1)
				{
					Rice[i].SetActive(true);
				}
				else
				{
					Rice[i].SetActive(false);
				}
			}
			if (GameSetting.RiceUp < 3)
			{
				LoadInfo(idProduct, GameSetting.RiceUp + 1);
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
				Rice[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item26");
			break;
		}
		case Product_Type4.Seaweed:
		{
			for (int i = 0; i < 3; i++)
			{
				if (i == GameSetting.SeaweedUp - 1)
				{
					Seaweed[i].SetActive(true);
				}
				else
				{
					Seaweed[i].SetActive(false);
				}
			}
			if (GameSetting.SeaweedUp < 3)
			{
				LoadInfo(idProduct, GameSetting.SeaweedUp + 1);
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
				Seaweed[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item32");
			break;
		}
		case Product_Type4.Tuna:
		{
			for (int l = 0; l < 3; l++)
			{
				if (l == GameSetting.TunaUp - 1)
				{
					Tuna[l].SetActive(true);
				}
				else
				{
					Tuna[l].SetActive(false);
				}
			}
			if (GameSetting.TunaUp < 3)
			{
				LoadInfo(idProduct, GameSetting.TunaUp + 1);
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
				Tuna[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item27");
			break;
		}
		case Product_Type4.Salmon:
		{
			for (int j = 0; j < 3; j++)
			{
				if (j == GameSetting.SalmonUp - 1)
				{
					Salmon[j].SetActive(true);
				}
				else
				{
					Salmon[j].SetActive(false);
				}
			}
			if (GameSetting.SalmonUp < 3)
			{
				LoadInfo(idProduct, GameSetting.SalmonUp + 1);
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
				Salmon[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item28");
			break;
		}
		case Product_Type4.Avocado:
		{
			for (int k2 = 0; k2 < 3; k2++)
			{
				if (k2 == GameSetting.AvocadoUp - 1)
				{
					Avocado[k2].SetActive(true);
				}
				else
				{
					Avocado[k2].SetActive(false);
				}
			}
			if (GameSetting.AvocadoUp < 3)
			{
				LoadInfo(idProduct, GameSetting.AvocadoUp + 1);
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
				Avocado[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item31");
			break;
		}
		case Product_Type4.Wasabi:
		{
			for (int k3 = 0; k3 < 3; k3++)
			{
				if (k3 == GameSetting.WasabiUp - 1)
				{
					Wasabi[k3].SetActive(true);
				}
				else
				{
					Wasabi[k3].SetActive(false);
				}
			}
			if (GameSetting.WasabiUp < 3)
			{
				LoadInfo(idProduct, GameSetting.WasabiUp + 1);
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
				Wasabi[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item35");
			break;
		}
		case Product_Type4.Ginger:
		{
			for (int k4 = 0; k4 < 3; k4++)
			{
				if (k4 == GameSetting.GingerUp - 1)
				{
					Ginger[k4].SetActive(true);
				}
				else
				{
					Ginger[k4].SetActive(false);
				}
			}
			if (GameSetting.GingerUp < 3)
			{
				LoadInfo(idProduct, GameSetting.GingerUp + 1);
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
				Ginger[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("638");
			break;
		}
		case Product_Type4.Onion:
		{
			for (int k5 = 0; k5 < 3; k5++)
			{
				if (k5 == GameSetting.OnionUp - 1)
				{
					Onion[k5].SetActive(true);
				}
				else
				{
					Onion[k5].SetActive(false);
				}
			}
			if (GameSetting.OnionUp < 3)
			{
				LoadInfo(idProduct, GameSetting.OnionUp + 1);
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
				Onion[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("item30");
			break;
		}
		case Product_Type4.Tea:
		{
			for (int k6 = 0; k6 < 3; k6++)
			{
				if (k6 == GameSetting.TeaUp - 1)
				{
					Tea[k6].SetActive(true);
				}
				else
				{
					Tea[k6].SetActive(false);
				}
			}
			if (GameSetting.TeaUp < 3)
			{
				LoadInfo(idProduct, GameSetting.TeaUp + 1);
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
				Tea[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("723");
			break;
		}
		case Product_Type4.TeaMachine:
		{
			for (int k7 = 0; k7 < 3; k7++)
			{
				if (k7 == GameSetting.TeaMachineUp - 1)
				{
					TeaMachine[k7].SetActive(true);
				}
				else
				{
					TeaMachine[k7].SetActive(false);
				}
			}
			if (GameSetting.TeaMachineUp < 3)
			{
				LoadInfo(idProduct, GameSetting.TeaMachineUp + 1);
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
				TeaMachine[4].SetActive(true);
			}
			_nameItem = LocalizationText.GetText("724");
			break;
		}
		}
		// A slot is only styled as buyable when it is unlocked, the gems cover priceGem, and coins
		// plus the leftover gems converted at exchangeRate cover price.
		if (GameConstan.GetLevelOpen() >= levelUnlock)
		{
			iconLock.SetActive(false);
			animate.enabled = true;
			unlock = true;
			SetStatusActive();
			int coin = GameConstan.GetCoin();
			if (GameConstan.GetGem() < priceGem)
			{
				SetStatusDeacive();
			}
			else
			{
				// Example: price 1000, priceGem 2, 5 gems, 400 coins and rate 100 give (5 - 2) *
				// 100 = 300, and 400 + 300 = 700 < 1000, so the slot is greyed out.
				int gemValueInCoin = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
				if (coin + gemValueInCoin < price)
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
		// The recommend style is applied last, so it overrides the active or grey styling above,
		// even on a locked slot.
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
	/// Reads the row for this product and rank into price (column 5), levelUnlock (3), the name
	/// (4), priceGem (6) and indexRecoment (7), and also writes the price to txtPrice. Columns are
	/// read by position from select *, so the table's column order has to stay fixed. With no
	/// matching row the fields keep their old values; with several rows the last one wins.
	/// </summary>
	protected void LoadInfo(int id, int index)
	{
		ConnectDB();
		string text = "select * from UpgradeSushi where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(text, _conn);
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
		// Closing both here means every call opens a fresh connection through ConnectDB.
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Ignored while UpgradeManage reports an upgrade effect in progress. A locked slot shows the
	/// shared info popup titled with the item name; an unlocked slot opens the upgrade popup unless
	/// iconBest is active.
	/// </summary>
	public void ClickButton()
	{
		if (UpgradeManage.isEffectUpgrade)
		{
			return;
		}
		if (!unlock)
		{
			UpgradeManage.intance.PopupInfo.SetActive(true);
			UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = _nameItem;
		}
		else if (!iconBest.active)
		{
			OnShowPopupUpgrade();
			SoundManager.instance.SoundButtonClick();
		}
	}

	/// <summary>
	/// Hands this slot, its prices and its id to SetInfoProduct4, then fills the text fields that
	/// compare the current rank with the next. For PanSushi, PanSoup and TeaMachine, txt1 and txt2
	/// hold the rank numbers and txt3 and txt4 the values from ShowInfo; every other type puts the
	/// ShowInfo values straight into txt1 and txt2. setNew is parsed from the next-rank field,
	/// which keeps its old text when ShowInfo finds no row.
	/// </summary>
	private void OnShowPopupUpgrade()
	{
		infoProduct = popupInfo.GetComponent<SetInfoProduct4>();
		infoProduct.dragProduct = this;
		infoProduct._price = price;
		infoProduct._priceGem = priceGem;
		infoProduct.idProductItem = idProduct;
		infoProduct.nameItem.text = _nameItem;
		switch (_type)
		{
		case Product_Type4.PanSushi:
			infoProduct._typeName = _type;
			txt1.text = GameSetting.PanSushiUp.ToString();
			txt2.text = (GameSetting.PanSushiUp + 1).ToString();
			ShowInfo(idProduct, GameSetting.PanSushiUp, txt3);
			ShowInfo(idProduct, GameSetting.PanSushiUp + 1, txt4);
			infoProduct.setNew = int.Parse(txt4.text);
			break;
		case Product_Type4.PanSoup:
			infoProduct._typeName = _type;
			txt1.text = GameSetting.PanSoupUp.ToString();
			txt2.text = (GameSetting.PanSoupUp + 1).ToString();
			ShowInfo(idProduct, GameSetting.PanSoupUp, txt3);
			ShowInfo(idProduct, GameSetting.PanSoupUp + 1, txt4);
			infoProduct.setNew = int.Parse(txt4.text);
			break;
		case Product_Type4.DishSushi:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
			ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
			// A next-rank value of 3 is shown as 4. This case leaves setNew untouched.
			if (txt2.text == "3")
			{
				txt2.text = "4";
			}
			break;
		case Product_Type4.Rice:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.RiceUp, txt1);
			ShowInfo(idProduct, GameSetting.RiceUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Seaweed:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.SeaweedUp, txt1);
			ShowInfo(idProduct, GameSetting.SeaweedUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Tuna:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.TunaUp, txt1);
			ShowInfo(idProduct, GameSetting.TunaUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Salmon:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.SalmonUp, txt1);
			ShowInfo(idProduct, GameSetting.SalmonUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Avocado:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.AvocadoUp, txt1);
			ShowInfo(idProduct, GameSetting.AvocadoUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Wasabi:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.WasabiUp, txt1);
			ShowInfo(idProduct, GameSetting.WasabiUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Ginger:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.GingerUp, txt1);
			ShowInfo(idProduct, GameSetting.GingerUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Onion:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.OnionUp, txt1);
			ShowInfo(idProduct, GameSetting.OnionUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.Soup:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.SoupUp, txt1);
			ShowInfo(idProduct, GameSetting.SoupUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		case Product_Type4.TeaMachine:
			infoProduct._typeName = _type;
			txt1.text = GameSetting.TeaMachineUp.ToString();
			txt2.text = (GameSetting.TeaMachineUp + 1).ToString();
			ShowInfo(idProduct, GameSetting.TeaMachineUp, txt3);
			ShowInfo(idProduct, GameSetting.TeaMachineUp + 1, txt4);
			infoProduct.setNew = int.Parse(txt4.text);
			break;
		case Product_Type4.Tea:
			infoProduct._typeName = _type;
			ShowInfo(idProduct, GameSetting.TeaUp, txt1);
			ShowInfo(idProduct, GameSetting.TeaUp + 1, txt2);
			infoProduct.setNew = int.Parse(txt2.text);
			break;
		}
		// _typeName is set again after the switch, so a type without a case still gets it.
		infoProduct._typeName = _type;
		popupInfo.SetActive(true);
	}

	/// <summary>
	/// Re-runs Start to reload the next rank's data and redraw the slot after a rank change.
	/// </summary>
	public void updateGrade()
	{
		Start();
	}

	/// <summary>
	/// Rechecks affordability against the stored price, priceGem and levelUnlock without querying
	/// the database. Unlike Start, the locked branch leaves iconLock as it is.
	/// </summary>
	public void updateState()
	{
		if (GameConstan.GetLevelOpen() >= levelUnlock)
		{
			iconLock.SetActive(false);
			animate.enabled = true;
			unlock = true;
			SetStatusActive();
			int coin = GameConstan.GetCoin();
			if (GameConstan.GetGem() < priceGem)
			{
				SetStatusDeacive();
			}
			else
			{
				int gemValueInCoin = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
				if (coin + gemValueInCoin < price)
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
	/// Writes column 2 of the product's row for the given rank into txt, which is the value
	/// compared in the upgrade popup; with no matching row, txt keeps its text.
	/// </summary>
	protected void ShowInfo(int id, int index, Text txt)
	{
		ConnectDB();
		string text = "select * from UpgradeSushi where IdProduct=@id and Rank=@rank";
		_cmd = new SqliteCommand(text, _conn);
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
	/// The three styles differ in the sprite on the parents of both price texts, the coin icon and
	/// the price colour, so whichever style runs last decides the look.
	/// </summary>
	protected void SetStatusActive()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
		coinIcon.sprite = UIUpgrade.instance.coinActive;
		txtPrice.color = Color.white;
	}

	/// <summary>
	/// Grey style for locked or unaffordable slots; a later SetStatusRecoment call still overrides
	/// it.
	/// </summary>
	protected void SetStatusDeacive()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
		coinIcon.sprite = UIUpgrade.instance.coinDeactive;
		txtPrice.color = Color.gray;
	}

	public void SetStatusRecoment()
	{
		txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
		txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
		coinIcon.sprite = UIUpgrade.instance.coinActive;
		txtPrice.color = Color.white;
	}

	/// <summary>
	/// Offers to cover the coin shortfall with gems. The gem count rounds up: price 1050, 500
	/// coins, rate 100 gives 550/100 rounded up = 6 gems, plus priceGem.
	/// </summary>
	public void ShowConvertPopup()
	{
		int _coin = GameConstan.GetCoin();
		// Leftover gems after paying priceGem, valued in coins. It is negative when gems fall
		// short, for example 1 gem, priceGem 3 and rate 100 give -200, which makes the check below
		// fail.
		int gemValueInCoin = (GameConstan.GetGem() - priceGem) * GameConstan.exchangeRate;
		// Gems for the coin shortfall only; priceGem is added on top wherever a total is shown or
		// charged.
		int _gemQuantity = GameConstan.GemsForCoins(price - _coin);
		// Affordable: confirming charges the coins plus the gem total, runs Upgrade on the popup
		// set up by OnShowPopupUpgrade, and logs the gem spend as a negative change.
		if (_coin + gemValueInCoin >= price)
		{
			uiPopupNotEnough.onSetData(price, _gemQuantity + priceGem);
			uiPopupNotEnough.gameObject.SetActive(true);
			uiPopupNotEnough.onSetEvent(delegate
			{
				isBuyConvert = true;
				// _coin is the balance read when the popup opened, not when the player confirms.
				GameConstan.BuyUpgrade(_coin, _gemQuantity + priceGem, true);
				infoProduct.Upgrade();
				uiPopupNotEnough.gameObject.SetActive(false);
				ChangeLogHelper.AddChangeLog(EVENT_NAME.UPGRADE, -(_gemQuantity + priceGem), _nameItem, string.Empty);
				MyFirebaseTracking.WhiskChange(EVENT_NAME.UPGRADE, _nameItem, null, -(_gemQuantity + priceGem));
			});
		}
		else
		{
			// Not affordable: the same totals are shown, but confirming only closes this popup and
			// opens the gem popup.
			uiPopupNotEnough.onSetData(price, _gemQuantity + priceGem);
			uiPopupNotEnough.gameObject.SetActive(true);
			uiPopupNotEnough.onSetEvent(delegate
			{
				uiPopupNotEnough.gameObject.SetActive(false);
				GameSetting.gemPopupShow();
			});
		}
	}
}
