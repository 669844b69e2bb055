/*
 * Drives one clickable decorate slot in the burger restaurant. RefeshItem reads countdown keys
 * from PlayerPrefs and owned items from DecorateBurgerData to choose the slot's sprite and button
 * layout. A click then loads prices from the DecorateBurger SQLite table and opens either the
 * buy-time popup or the decorate popup. The slot also adds its decorate bonuses into the totals in
 * GameSetting, gated by GameSetting.isLockAddPercent. Start caches the components that clicks and
 * refreshes rely on.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using DG.Tweening;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickDecorateBurger : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	/// <summary>
	/// Shared by ConnectDB, LoadPriceItem and LoadPercentItem; each load opens the connection and
	/// closes it again.
	/// </summary>
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	public static ClickDecorateBurger instance;

	public Decorate_Type _type;

	private string path = string.Empty;

	public GameObject popupDecorate;

	public GameObject iconTime;

	public BuyTimeDecorate _buyTimeDecorate;

	/// <summary>
	/// isCountTime, indexItemCountTime and keyCountTime are filled by CheckItemToUse and handed to
	/// the buy-time popup by LoadPriceItem.
	/// </summary>
	private bool isCountTime;

	private int indexItemCountTime;

	private DecorateBurger _decorateBurger;

	private string keyCountTime;

	private Image _this_image;

	private Image _parent_this_image;

	private CountTimeDecorate _count_time;

	/// <summary>
	/// Original local position taken in Start; SetPositionButtonDecorate offsets from it, so
	/// repeated calls do not drift.
	/// </summary>
	private Vector3 _vec_image = Vector3.zero;

	private void Awake()
	{
		instance = this;
	}

	private void ConnectDB()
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
			// When the file is missing, it is read from the jar:file URL and written to path; the
			// empty loop blocks until that read is done.
			if (!File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				File.WriteAllBytes(path, wWW.bytes);
			}
			// A database path stored under PATH_DATABASE1_1_7 is used instead when a file exists
			// there.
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
			// Errors are only logged, and the calling load carries on.
			Debug.Log(ex.ToString());
		}
	}

	private void LoadPriceItem(int index)
	{
		int num = 0;
		ConnectDB();
		// Matching rows go into the price arrays at index 0, 1, 2… in read order, from columns 3,
		// 4, 5 and 8.
		string cmdText = "select * from DecorateBurger where IdItem=" + index;
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			DecorateBurgerData.PriceCoin[num] = _reader.GetInt32(3);
			DecorateBurgerData.PriceGem[num] = _reader.GetInt32(4);
			DecorateBurgerData.PriceTime[num] = _reader.GetInt32(5);
			DecorateBurgerData.TimeWait[num] = _reader.GetFloat(8);
			num++;
		}
		// If a countdown is running, its icon is shown, or the tutorial is at step 3, the buy-time
		// popup opens priced for the item being built. indexItemCountTime comes from the
		// CheckItemToUse run that OnPointerClick does first.
		if (isCountTime || iconTime.activeSelf || TutorialDecorate.CurrentStep == 3)
		{
			_buyTimeDecorate.priceTime = DecorateBurgerData.PriceTime[indexItemCountTime];
			_buyTimeDecorate.keyCountTime = keyCountTime;
			_buyTimeDecorate.type = _type;
			if (TutorialDecorate.CurrentStep == 3)
			{
				// The tutorial always uses this fixed key, whatever the slot.
				_buyTimeDecorate.keyCountTime = "Dem1car1";
			}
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
		// The Rank 1 row of IdItem 1 (LeftCounter) fills bonus set 1 and that of IdItem 3 (Table)
		// fills set 2; if several rows match, the last one read wins.
		string cmdText = "select * from DecorateBurger where IdItem = 1 and Rank = 1";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.PercentWisk1 = _reader.GetInt32(6);
			GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
		}
		_reader.Close();
		string cmdText2 = "select * from DecorateBurger where IdItem = 3 and Rank = 1";
		_cmd = new SqliteCommand(cmdText2, _conn);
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
		LoadPercentItem();
	}

	private void Start()
	{
		_this_image = base.gameObject.GetComponent<Image>();
		_vec_image = _this_image.transform.localPosition;
		_parent_this_image = base.gameObject.transform.parent.GetComponent<Image>();
		_count_time = iconTime.GetComponent<CountTimeDecorate>();
		_decorateBurger = popupDecorate.GetComponent<DecorateBurger>();
		// The slot's own image is visible only in decorate mode.
		if (GameSetting.isDecorate)
		{
			_this_image.enabled = true;
		}
		else
		{
			_this_image.enabled = false;
		}
		RefeshItem();
		UIDecorateControl.instace.UpdatePercent();
	}

	private void CheckItemToUse(string nameKey, string nameImageLoad)
	{
		// The first existing key among "Dem1"+nameKey+1..3 is the countdown. Example: a key ending
		// in 2 sets indexItemCountTime 1, and later the sprite nameImageLoad+"2".
		isCountTime = false;
		for (int i = 0; i < 3; i++)
		{
			if (PlayerPrefs.HasKey("Dem1" + nameKey + (i + 1)))
			{
				_count_time.nameKey = nameKey + (i + 1);
				isCountTime = true;
				indexItemCountTime = i;
				keyCountTime = "Dem1" + nameKey + (i + 1);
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
		}
		if (!isCountTime)
		{
			iconTime.SetActive(false);
		}
		// For each owned variant 0..3, the button moves and the in-use sprite, if any, is shown
		// and ends the loop. Variant 0 otherwise falls back to hiding the image (counters, flower)
		// or to sprite 0.
		for (int j = 0; j < 4; j++)
		{
			if (DecorateBurgerData.GetValues(nameKey + j) > 0)
			{
				SetPositionButtonDecorate();
				if (DecorateBurgerData.GetImageUse(nameKey) > 0)
				{
					_parent_this_image.enabled = true;
					_parent_this_image.sprite = LoadSprite(nameImageLoad + DecorateBurgerData.GetImageUse(nameKey));
					break;
				}
				if (j == 0)
				{
					if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter || _type == Decorate_Type.Flower)
					{
						_parent_this_image.enabled = false;
					}
					else
					{
						_parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
					}
				}
			}
			else if (j == 0)
			{
				if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter || _type == Decorate_Type.Flower)
				{
					_parent_this_image.enabled = false;
				}
				else
				{
					_parent_this_image.sprite = LoadSprite(nameImageLoad + 0);
				}
			}
		}
		// In decorate mode a running countdown overrides this with the sprite of the item being
		// built.
		if (GameSetting.isDecorate && (isCountTime || iconTime.activeSelf))
		{
			_parent_this_image.enabled = true;
			_parent_this_image.sprite = LoadSprite(nameImageLoad + (indexItemCountTime + 1));
		}
		// The bonus is added here only while adding is unlocked.
		if (!GameSetting.isLockAddPercent)
		{
			CheckPercentCoinGem(nameKey);
		}
	}

	public void SetPositionButtonDecorate()
	{
		// Moves the button 50 left and 50 up from its original spot, shrinks it to 50×50 and shows
		// its first child image.
		_this_image.transform.localPosition = new Vector3(_vec_image.x - 50f, _vec_image.y + 50f, 0f);
		_this_image.rectTransform.sizeDelta = new Vector2(50f, 50f);
		if (_this_image.transform.childCount > 0)
		{
			_this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
	}

	private void CheckPercentCoinGem(string nameKey)
	{
		if (GameSetting.isEndlessLv)
		{
			return;
		}
		// Counts calls up to 5; the call that reaches 5 locks further adding.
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
		// Counts variants 0..3 that are owned and whose timer SupportDecorate reports as finished.
		for (int i = 0; i < 4; i++)
		{
			bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem1" + nameKey + i);
			if (DecorateBurgerData.GetValues(nameKey + i) > 0 && flag)
			{
				num++;
			}
		}
		// Any counted variant adds the item bonus, and 3 or more also add the full bonus. Example:
		// Table with 3 adds PercentWisk2, plus PercentCoinItem2 + PercentCoinAll2 to coin. The
		// flags are reset on each call, so they reflect only the last slot checked.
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
		// Totals are zeroed and rebuilt from all five names, whatever the lock or endless state.
		// The flags end with the table's result because it comes last.
		GameSetting.PercentTotalWisk = 0;
		GameSetting.PercentTotalCoin = 0;
		CheckPercentCoinGem2(DecorateBurgerData._nameCar);
		CheckPercentCoinGem2(DecorateBurgerData._nameChar);
		CheckPercentCoinGem2(DecorateBurgerData._nameFlower);
		CheckPercentCoinGem2(DecorateBurgerData._nameMachine);
		CheckPercentCoinGem2(DecorateBurgerData._nameTable);
	}

	private void CheckPercentCoinGem2(string nameKey)
	{
		int num = 0;
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		for (int i = 0; i < 4; i++)
		{
			bool flag = SupportDecorate.CheckFinishTimeDecorate("Dem1" + nameKey + i);
			if (DecorateBurgerData.GetValues(nameKey + i) > 0 && flag)
			{
				num++;
			}
		}
		if (num > 0)
		{
			// Car and char use bonus set 1, matching LeftCounter and RightCounter in
			// CheckPercentCoinGem.
			if (nameKey == DecorateBurgerData._nameCar || nameKey == DecorateBurgerData._nameChar)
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
			if (nameKey == DecorateBurgerData._nameCar || nameKey == DecorateBurgerData._nameChar)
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
			CheckItemToUse(DecorateBurgerData._nameCar, DecorateBurgerData._nameCar);
			break;
		case Decorate_Type.RightCounter:
			CheckItemToUse(DecorateBurgerData._nameChar, DecorateBurgerData._nameChar);
			break;
		case Decorate_Type.Table:
			CheckItemToUse(DecorateBurgerData._nameTable, "table");
			break;
		case Decorate_Type.Flower:
			CheckItemToUse(DecorateBurgerData._nameFlower, "flow");
			break;
		case Decorate_Type.Machine:
			CheckItemToUse(DecorateBurgerData._nameMachine, "machine");
			break;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Clicks are ignored outside decorate mode, and also while the countdown box is shown
		// unless the tutorial runs.
		if (!GameSetting.isDecorate)
		{
			return;
		}
		if (!TutorialDecorate.isTutorial && _count_time.imgBox.gameObject.activeSelf)
		{
			return;
		}
		// Refreshes first so LoadPriceItem sees the current countdown state.
		RefeshItem();
		_decorateBurger._typeName = _type;
		switch (_type)
		{
		case Decorate_Type.LeftCounter:
			// IdItem 1 to 5 map to LeftCounter, RightCounter, Table, Flower, Machine.
			LoadPriceItem(1);
			// At tutorial step 0 this goes to step 1 with no countdown icon, or to step 4 when the
			// icon is shown.
			if (TutorialDecorate.isTutorial && TutorialDecorate.CurrentStep == 0 && !iconTime.activeSelf)
			{
				TutorialDecorate.instance.SetStep(1);
			}
			else if (TutorialDecorate.isTutorial && TutorialDecorate.CurrentStep == 0 && iconTime.activeSelf)
			{
				TutorialDecorate.instance.SetStep(4);
			}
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

	public void ClickCarTutorial()
	{
		// Opens the LeftCounter item without RefeshItem, so it uses the countdown state stored
		// last.
		LoadPriceItem(1);
		if (TutorialDecorate.isTutorial)
		{
			TutorialDecorate.instance.SetStep(4);
		}
	}

	public Sprite LoadSprite(string name)
	{
		Sprite value = null;
		try
		{
			// Returns null when the name is not in listBurger or the lookup throws.
			GameSetting.listBurger.TryGetValue(name, out value);
		}
		catch (Exception)
		{
		}
		return value;
	}
}
