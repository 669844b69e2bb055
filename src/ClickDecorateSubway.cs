/*
 * Runs one clickable decoration spot. It shows which owned item is displayed on the parent image,
 * marks a running unlock timer and adds the spot's bonus percentages. On click it opens either the
 * shop or the timer popup. Prices and bonus percentages come from the DecorateSubway table of a
 * SQLite file, which each query opens and closes again. OnEnable loads the percentages before
 * Start calls RefeshItem, which needs them. A click refreshes the timer fields first, then
 * LoadPriceItem fills the shared price arrays before it activates a popup, because the popup reads
 * those arrays when it is enabled.
 */
using System;
using System.Data;
using DG.Tweening;
using GameSupport;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class ClickDecorateSubway : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	private string path = string.Empty;

	/// <summary>
	/// Set in Awake, so with several spots the last one awakened is the one that other code
	/// refreshes through this field.
	/// </summary>
	public static ClickDecorateSubway instance;

	public Decorate_Type _type;

	public GameObject popupDecorate;

	public GameObject iconTime;

	public BuyTimeDecorate _buyTimeDecorate;

	/// <summary>
	/// isCountTime, indexItemCountTime and keyCountTime are set by CheckItemToUse from the first
	/// item that has a stored timer key. LoadPriceItem reads them to price the buy-time popup.
	/// indexItemCountTime is zero-based, so item 2 gives 1.
	/// </summary>
	private bool isCountTime;

	private int indexItemCountTime;

	private DecorateSubway _decorateCake;

	private string keyCountTime;

	/// <summary>
	/// Local position of the button, recorded in Start. SetPositionButtonDecorate offsets from it,
	/// so repeated calls do not drift.
	/// </summary>
	private Vector3 _vec_image = Vector3.zero;

	private Image _this_image;

	private Image _parent_this_image;

	private CountTimeDecorate _count_time;

	private void Awake()
	{
		instance = this;
	}

	private void ConnectDB()
	{
		try
		{
			// Off Android the file is read beside the game data. On Android it lives in persistent
			// storage, where it can be written.
			if (Application.platform != RuntimePlatform.Android)
			{
				path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}
			// When the file is missing it is copied out of the APK through a jar URL. The empty
			// loop blocks until the download completes, and then the bytes are written.
			if (!System.IO.File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				System.IO.File.WriteAllBytes(path, wWW.bytes);
			}
			// A path saved in PlayerPrefs wins when its file exists; otherwise the path chosen
			// above is used. Any failure is only logged, and _conn keeps its previous value.
			_conn = ((!PlayerPrefs.HasKey("PATH_DATABASE1_1_7") || !System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7"))) ? new SqliteConnection("URI=file:" + path) : new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7")));
			_conn.Open();
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	private void LoadPriceItem(int index)
	{
		int num = 0;
		ConnectDB();
		string commandText = "select * from DecorateSubway where IdItem=@idItem";
		_cmd = new SqliteCommand(commandText, _conn);
		_cmd.Parameters.AddWithValue("@idItem", index);
		_reader = _cmd.ExecuteReader();
		// Each returned row fills the next slot of the price arrays, in the order the query yields
		// them, so the first row goes to slot 0.
		while (_reader.Read())
		{
			DecorateSubwayData.PriceCoin[num] = _reader.GetInt32(3);
			DecorateSubwayData.PriceGem[num] = _reader.GetInt32(4);
			DecorateSubwayData.PriceTime[num] = _reader.GetInt32(5);
			DecorateSubwayData.TimeWait[num] = _reader.GetInt32(8);
			num++;
		}
		// A running timer sends the click to the buy-time popup, priced from the row of the item
		// being timed. Otherwise the shop popup opens and reads the arrays that were just filled.
		if (isCountTime || iconTime.activeSelf)
		{
			_buyTimeDecorate.priceTime = DecorateSubwayData.PriceTime[indexItemCountTime];
			_buyTimeDecorate.keyCountTime = keyCountTime;
			_buyTimeDecorate.type = _type;
			_buyTimeDecorate.gameObject.SetActive(true);
		}
		else
		{
			popupDecorate.SetActive(true);
		}
		_reader.Close();
		_conn.Close();
	}

	private void LoadPercentItem()
	{
		ConnectDB();
		// Rank 1 of item 1 gives the first set of percentages, which the two counters use. Rank 1
		// of item 3 gives the second set, which the other spots use.
		string commandText = "select * from DecorateSubway where IdItem = 1 and Rank = 1";
		_cmd = new SqliteCommand(commandText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.PercentWisk1 = _reader.GetInt32(6);
			GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
		}
		_reader.Close();
		string commandText2 = "select * from DecorateSubway where IdItem = 3 and Rank = 1";
		_cmd = new SqliteCommand(commandText2, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.PercentWisk2 = _reader.GetInt32(6);
			GameSetting.PercentCoinAll2 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem2 = _reader.GetInt32(9);
		}
		_reader.Close();
		_conn.Close();
	}

	private void OnEnable()
	{
		// OnEnable runs before Start, so the percentages already exist when Start triggers
		// CheckPercentCoinGem.
		LoadPercentItem();
	}

	private void Start()
	{
		_this_image = base.gameObject.GetComponent<Image>();
		_vec_image = _this_image.transform.localPosition;
		// The parent image shows the chosen decoration. This object's own image is the button, and
		// it is visible only in decorate mode.
		_parent_this_image = base.gameObject.transform.parent.GetComponent<Image>();
		_count_time = iconTime.GetComponent<CountTimeDecorate>();
		_decorateCake = popupDecorate.GetComponent<DecorateSubway>();
		_this_image.enabled = GameSetting.isDecorate;
		RefeshItem();
		UIDecorateControl.instace.UpdatePercent();
	}

	private void CheckItemToUse(string nameKey, string nameImageLoad)
	{
		isCountTime = false;
		// Looks for timer keys for items 1 to 3. The first key found wins and the rest are
		// ignored.
		for (int i = 0; i < 3; i++)
		{
			if (!PlayerPrefs.HasKey("Dem6" + nameKey + (i + 1)))
			{
				continue;
			}
			_count_time.nameKey = nameKey + (i + 1);
			isCountTime = true;
			indexItemCountTime = i;
			keyCountTime = "Dem6" + nameKey + (i + 1);
			if (GameSetting.isDecorate)
			{
				iconTime.SetActive(true);
			}
			else
			{
				iconTime.SetActive(false);
			}
			break;
		}
		if (!isCountTime)
		{
			iconTime.SetActive(false);
		}
		// Checks keys nameKey+0 to nameKey+3. Any owned item moves the button aside. If an item is
		// in use, its sprite is shown and the loop stops; for example, an in-use value of 2 loads
		// nameImageLoad+"2". With nothing in use, the j == 0 pass leaves the table on sprite 0 and
		// hides the image of every other spot.
		for (int j = 0; j < 4; j++)
		{
			if (DecorateSubwayData.GetValues(nameKey + j) > 0)
			{
				SetPositionButtonDecorate();
				if (DecorateSubwayData.GetImageUse(nameKey) > 0)
				{
					_parent_this_image.enabled = true;
					string name = nameImageLoad + DecorateSubwayData.GetImageUse(nameKey);
					_parent_this_image.sprite = LoadSprite(name);
					break;
				}
				if (j != 0)
				{
					continue;
				}
				if (_type != Decorate_Type.Table)
				{
					_parent_this_image.enabled = false;
				}
				else
				{
					_parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
				}
			}
			else if (j == 0)
			{
				if (_type != Decorate_Type.Table)
				{
					_parent_this_image.enabled = false;
				}
				else
				{
					_parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
				}
			}
		}
		// In decorate mode a running timer overrides the choice above and shows the item being
		// timed; indexItemCountTime 0 loads sprite 1.
		if (GameSetting.isDecorate && (isCountTime || iconTime.activeSelf))
		{
			_parent_this_image.enabled = true;
			string name2 = nameImageLoad + (indexItemCountTime + 1);
			_parent_this_image.sprite = LoadSprite(name2);
		}
		// Stops adding percentages once CheckPercentCoinGem has set the lock.
		if (!GameSetting.isLockAddPercent)
		{
			CheckPercentCoinGem(nameKey);
		}
	}

	public void SetPositionButtonDecorate()
	{
		// Moves the button 50 units left and 50 units up from its recorded position, and shrinks
		// it to 50 by 50.
		_this_image.transform.localPosition = new Vector3(_vec_image.x - 50f, _vec_image.y + 50f, 0f);
		_this_image.rectTransform.sizeDelta = new Vector2(50f, 50f);
		if (_this_image.transform.childCount > 0)
		{
			_this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
	}

	private void CheckPercentCoinGem(string nameKey)
	{
		// In endless levels no percentages are added and the counter is left unchanged.
		if (GameSetting.isEndlessLv)
		{
			return;
		}
		// Each call increments the counter while it is at most 5. Reaching 5 sets the lock, after
		// which CheckItemToUse stops calling this method.
		if (GameSetting.countAddPercent <= 5)
		{
			GameSetting.countAddPercent++;
			if (GameSetting.countAddPercent == 5)
			{
				GameSetting.isLockAddPercent = true;
			}
		}
		int num = 0;
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		// Counts items nameKey+0 to nameKey+3 that are owned and whose timer SupportDecorate
		// reports as finished.
		for (int i = 0; i < 4; i++)
		{
			bool num2 = SupportDecorate.CheckFinishTimeDecorate("Dem6" + nameKey + i);
			if (DecorateSubwayData.GetValues(nameKey + i) > 0 && num2)
			{
				num++;
			}
		}
		// Totals only grow here. One finished item adds the set's item percentages; three or more
		// also add the set's full-set coin bonus. For example, three finished counter items add
		// PercentWisk1 to the whisk total and PercentCoinItem1 plus PercentCoinAll1 to the coin
		// total. The two flags are global and reflect only the most recent call.
		if (num > 0)
		{
			if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
			{
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
			}
			else
			{
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
			}
			GameSetting.isDecorateItem = true;
		}
		if (num >= 3)
		{
			if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter)
			{
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
			}
			else
			{
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
			}
			GameSetting.isDecorateFull = true;
		}
	}

	public void CheckPercentCoinGemAll()
	{
		// Unlike the per-spot path, this starts the totals from zero and sums all five groups,
		// without touching countAddPercent or the lock. The flags end up describing the machine
		// group, which is checked last.
		GameSetting.PercentTotalWisk = 0;
		GameSetting.PercentTotalCoin = 0;
		CheckPercentCoinGem2(DecorateSubwayData._nameBox);
		CheckPercentCoinGem2(DecorateSubwayData._nameCandy);
		CheckPercentCoinGem2(DecorateSubwayData._nameTable);
		CheckPercentCoinGem2(DecorateSubwayData._nameTree);
		CheckPercentCoinGem2(DecorateSubwayData._nameMachine);
	}

	private void CheckPercentCoinGem2(string nameKey)
	{
		int num = 0;
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		for (int i = 0; i < 4; i++)
		{
			bool num2 = SupportDecorate.CheckFinishTimeDecorate("Dem6" + nameKey + i);
			if (DecorateSubwayData.GetValues(nameKey + i) > 0 && num2)
			{
				num++;
			}
		}
		if (num > 0)
		{
			// RefeshItem pairs box and candy with the right and left counters, so they take the
			// first set, matching CheckPercentCoinGem.
			if (nameKey == DecorateSubwayData._nameBox || nameKey == DecorateSubwayData._nameCandy)
			{
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
			}
			else
			{
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
			}
			GameSetting.isDecorateItem = true;
		}
		if (num >= 3)
		{
			if (nameKey == DecorateSubwayData._nameBox || nameKey == DecorateSubwayData._nameCandy)
			{
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
			}
			else
			{
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
			}
			GameSetting.isDecorateFull = true;
		}
	}

	public void RefeshItem()
	{
		switch (_type)
		{
		case Decorate_Type.LeftCounter:
			CheckItemToUse(DecorateSubwayData._nameCandy, DecorateSubwayData._nameCandy);
			break;
		case Decorate_Type.RightCounter:
			CheckItemToUse(DecorateSubwayData._nameBox, DecorateSubwayData._nameBox);
			break;
		case Decorate_Type.Table:
			CheckItemToUse(DecorateSubwayData._nameTable, DecorateSubwayData._nameTable);
			break;
		case Decorate_Type.Flower:
			CheckItemToUse(DecorateSubwayData._nameTree, DecorateSubwayData._nameTree);
			break;
		case Decorate_Type.Machine:
			CheckItemToUse(DecorateSubwayData._nameMachine, DecorateSubwayData._nameMachine);
			break;
		}
	}

	public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Clicks are ignored outside decorate mode and while the timer's box image is showing.
		if (!GameSetting.isDecorate || _count_time.imgBox.gameObject.activeSelf)
		{
			return;
		}
		// Refreshing first makes the timer fields current before LoadPriceItem chooses a popup.
		// Setting the popup's type before activation lets its OnEnable list the right items.
		RefeshItem();
		_decorateCake._typeName = _type;
		switch (_type)
		{
		case Decorate_Type.LeftCounter:
			// These numbers are the IdItem values in the DecorateSubway table.
			LoadPriceItem(1);
			break;
		case Decorate_Type.RightCounter:
			LoadPriceItem(2);
			break;
		case Decorate_Type.Table:
			LoadPriceItem(3);
			break;
		case Decorate_Type.Flower:
			LoadPriceItem(4);
			break;
		case Decorate_Type.Machine:
			LoadPriceItem(5);
			break;
		}
	}

	public Sprite LoadSprite(string name)
	{
		Sprite value = null;
		try
		{
			// Returns null when the name is not in GameSetting.listSubway. Any exception is
			// swallowed and also gives null.
			GameSetting.listSubway.TryGetValue(name, out value);
		}
		catch (Exception)
		{
		}
		return value;
	}
}
