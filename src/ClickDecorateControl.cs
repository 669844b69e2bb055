/*
 * A clickable decoration slot in the UI. On enable it reads two sets of bonus percentages from an
 * SQLite table into GameSetting. On Start, and on each click, it rebuilds the slot's sprite and
 * timer badge from PlayerPrefs-backed ownership and wait keys, then adds this slot's bonus to the
 * running totals. A click then loads price rows for the slot's item id and opens either the
 * buy-time popup or the decorate popup. Every query opens its own connection through ConnectDB and
 * closes it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickDecorateControl : MonoBehaviour, IPointerClickHandler
{
	public SqliteConnection _conn;
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;

	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke last; CountTimeDecorateControl
	/// reaches CheckPercentCoinGemAll through it.
	/// </summary>
	public static ClickDecorateControl instance;

	public Decorate_Type _type;

	/// <summary>
	/// Set by CheckItemToUse when a wait key exists for this slot; LoadPriceItem reads it to choose
	/// which popup to open.
	/// </summary>
	private bool isCountTime;
	/// <summary>
	/// Zero-based index (0 to 2) of the item whose wait key was found; the matching key suffix is
	/// this plus one.
	/// </summary>
	private int indexItemCountTime;
	private string keyCountTime;

	private Image _this_image;
	private Image _parent_this_image;

	private string path = string.Empty;

	/// <summary>
	/// Original local position captured in Start; SetPositionButtonDecorate offsets from it, so
	/// repeated calls land on the same spot.
	/// </summary>
	private Vector3 _vec_image = Vector3.zero;

	[SerializeField]
	private CountTimeDecorateControl iconTime;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Chooses the data file by platform. If the file is absent, it is first copied out of the
	/// packaged assets. A path stored in PlayerPrefs overrides it when that file exists. Exceptions
	/// are only logged, so callers go on with whatever _conn holds.
	/// </summary>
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
			if (!File.Exists(path))
			{
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				// Spins until the request completes, so the bytes written below are the full file.
				while (!wWW.isDone)
				{
				}
				File.WriteAllBytes(path, wWW.bytes);
			}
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

	private void LoadPriceItem(int index)
	{
		int num = 0;
		ConnectDB();
		// Quotes in the table name are doubled so it stays one quoted identifier; the item id goes
		// in as a parameter.
		string cmdText = "select * from '" + ListKeyDecorate.instance.TableData.Replace("'", "''") + "' where IdItem=@IdItem";
		_cmd = new SqliteCommand(cmdText, _conn);
		_cmd.Parameters.AddWithValue("@IdItem", index);
		_reader = _cmd.ExecuteReader();
		// Each matching row fills the next index of the price arrays in row order: the first row
		// writes index 0 and the third writes index 2.
		while (_reader.Read())
		{
			ListKeyDecorate.PriceCoin[num] = _reader.GetInt32(3);
			ListKeyDecorate.PriceGem[num] = _reader.GetInt32(4);
			ListKeyDecorate.PriceTime[num] = _reader.GetInt32(5);
			ListKeyDecorate.TimeWait[num] = _reader.GetInt32(8);
			num++;
		}
		// A running wait opens the buy-time popup, priced from the row at indexItemCountTime;
		// otherwise the decorate popup opens.
		if (isCountTime || iconTime.gameObject.activeSelf)
		{
			ListKeyDecorate.instance.popupBuyTime.priceTime = ListKeyDecorate.PriceTime[indexItemCountTime];
			ListKeyDecorate.instance.popupBuyTime.keyCountTime = keyCountTime;
			ListKeyDecorate.instance.popupBuyTime.type = _type;
			ListKeyDecorate.instance.popupBuyTime.gameObject.SetActive(true);
		}
		else
		{
			ListKeyDecorate.instance.popupDecorate.gameObject.SetActive(true);
		}
		_reader.Close();
		_conn.Close();
	}

	/// <summary>
	/// Reads columns 6, 7 and 9 of the rank-1 rows for item 1 and item 3 into the two percent sets.
	/// Set 1 later applies to both counters, set 2 to the other slots. With several matching rows,
	/// the last one read wins.
	/// </summary>
	private void LoadPercentItem()
	{
		ConnectDB();
		string cmdText = "select * from '" + ListKeyDecorate.instance.TableData.Replace("'", "''") + "' where IdItem = 1 and Rank = 1";
		_cmd = new SqliteCommand(cmdText, _conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.PercentWisk1 = _reader.GetInt32(6);
			GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
		}
		_reader.Close();
		string cmdText2 = "select * from '" + ListKeyDecorate.instance.TableData.Replace("'", "''") + "' where IdItem = 3 and Rank = 1";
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
		// The slot button is visible only in decorate mode.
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

	/// <summary>
	/// For key K, the first loop looks for wait keys K1 to K3 and takes the first it finds. The
	/// second loop scans owned values K0 to K3. For the first owned item whose in-use index is
	/// above 0, it loads sprite prefix plus that index and stops. When K0 is owned without a
	/// positive in-use index, or K0 is not owned, a non-Table slot hides its parent image and a
	/// Table slot shows sprite suffix 0.
	/// </summary>
	private void CheckItemToUse(string nameKey, string nameImageLoad)
	{
		isCountTime = false;
		for (int i = 0; i < 3; i++)
		{
			if (PlayerPrefs.HasKey(ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey + (i + 1)))
			{
				iconTime.nameKey = nameKey + (i + 1);
				isCountTime = true;
				indexItemCountTime = i;
				keyCountTime = ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey + (i + 1);
				if (GameSetting.isDecorate)
				{
					iconTime.gameObject.SetActive(true);
				}
				else
				{
					iconTime.gameObject.SetActive(false);
				}
				break;
			}
		}
		if (!isCountTime)
		{
			iconTime.gameObject.SetActive(false);
		}
		for (int num = 0; num < 4; num++)
		{
			if (ListKeyDecorate.instance.GetValues(nameKey + num) > 0)
			{
				SetPositionButtonDecorate();
				if (ListKeyDecorate.instance.GetImageUse(nameKey) > 0)
				{
					_parent_this_image.enabled = true;
					string name = nameImageLoad + ListKeyDecorate.instance.GetImageUse(nameKey);
					_parent_this_image.sprite = LoadSprite(name);
					break;
				}
				if (num == 0)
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
			else if (num == 0)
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
		// A running wait in decorate mode overrides the image with the waiting item's sprite,
		// suffix indexItemCountTime + 1.
		if (GameSetting.isDecorate && (isCountTime || iconTime.gameObject.activeSelf))
		{
			_parent_this_image.enabled = true;
			string name2 = nameImageLoad + (indexItemCountTime + 1);
			_parent_this_image.sprite = LoadSprite(name2);
		}
		if (!GameSetting.isLockAddPercent)
		{
			CheckPercentCoinGem(nameKey);
		}
	}

	/// <summary>
	/// Moves the button 50 units left and 50 up from its original position, shrinks it to 50×50 and
	/// enables the first child's image.
	/// </summary>
	public void SetPositionButtonDecorate()
	{
		_this_image.transform.localPosition = new Vector3(_vec_image.x - 50f, _vec_image.y + 50f, 0f);
		_this_image.rectTransform.sizeDelta = new Vector2(50f, 50f);
		if (_this_image.transform.childCount > 0)
		{
			_this_image.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
	}

	/// <summary>
	/// Does nothing on endless levels. The call counter rises until it equals 5, which sets the
	/// lock that makes CheckItemToUse skip later calls. Items K0 to K3 count only when owned and
	/// their wait has finished. One or more counted adds the item bonus, and three or more also
	/// adds the full bonus. Example for a counter slot with three finished items: PercentTotalCoin
	/// gains PercentCoinItem1 + PercentCoinAll1. The two flags are reset on each call, so they
	/// reflect only the last slot checked.
	/// </summary>
	private void CheckPercentCoinGem(string nameKey)
	{
		if (GameSetting.isEndlessLv)
		{
			return;
		}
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
		for (int i = 0; i < 4; i++)
		{
			bool flag = SupportDecorate.CheckFinishTimeDecorate(ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey + i);
			if (ListKeyDecorate.instance.GetValues(nameKey + i) > 0 && flag)
			{
				num++;
			}
		}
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

	/// <summary>
	/// Zeroes the totals and recomputes them for all five keys in this order, so the flags end up
	/// describing the machine key.
	/// </summary>
	public void CheckPercentCoinGemAll()
	{
		GameSetting.PercentTotalWisk = 0;
		GameSetting.PercentTotalCoin = 0;
		CheckPercentCoinGem2(ListKeyDecorate.instance.keyLeft);
		CheckPercentCoinGem2(ListKeyDecorate.instance.keyRight);
		CheckPercentCoinGem2(ListKeyDecorate.instance.keyTable);
		CheckPercentCoinGem2(ListKeyDecorate.instance.keyFlower);
		CheckPercentCoinGem2(ListKeyDecorate.instance.keyMachine);
	}

	/// <summary>
	/// Same counting as CheckPercentCoinGem, with no lock or endless check. The percent set is
	/// picked by comparing keys rather than _type, so any instance can total every slot.
	/// </summary>
	private void CheckPercentCoinGem2(string nameKey)
	{
		int num = 0;
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		for (int i = 0; i < 4; i++)
		{
			bool flag = SupportDecorate.CheckFinishTimeDecorate(ListKeyDecorate.instance.KEY_TIME_WAIT + nameKey + i);
			if (ListKeyDecorate.instance.GetValues(nameKey + i) > 0 && flag)
			{
				num++;
			}
		}
		if (num > 0)
		{
			if (nameKey == ListKeyDecorate.instance.keyLeft || nameKey == ListKeyDecorate.instance.keyRight)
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
			if (nameKey == ListKeyDecorate.instance.keyLeft || nameKey == ListKeyDecorate.instance.keyRight)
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
		// The same key string serves as both the PlayerPrefs name and the sprite name prefix.
		switch (_type)
		{
		case Decorate_Type.LeftCounter:
			CheckItemToUse(ListKeyDecorate.instance.keyLeft, ListKeyDecorate.instance.keyLeft);
			break;
		case Decorate_Type.RightCounter:
			CheckItemToUse(ListKeyDecorate.instance.keyRight, ListKeyDecorate.instance.keyRight);
			break;
		case Decorate_Type.Table:
			CheckItemToUse(ListKeyDecorate.instance.keyTable, ListKeyDecorate.instance.keyTable);
			break;
		case Decorate_Type.Flower:
			CheckItemToUse(ListKeyDecorate.instance.keyFlower, ListKeyDecorate.instance.keyFlower);
			break;
		case Decorate_Type.Machine:
			CheckItemToUse(ListKeyDecorate.instance.keyMachine, ListKeyDecorate.instance.keyMachine);
			break;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Ignored outside decorate mode and while the finished box is showing.
		if (!GameSetting.isDecorate || iconTime.imgBox.gameObject.activeSelf)
		{
			return;
		}
		// Refreshing first updates isCountTime and the index that LoadPriceItem reads.
		RefeshItem();
		ListKeyDecorate.instance.popupDecorate._typeName = _type;
		switch (_type)
		{
		case Decorate_Type.LeftCounter:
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

	/// <summary>
	/// Returns the bundle sprite with this name, or null when the name is absent. An exception,
	/// such as a null dictionary, also yields null.
	/// </summary>
	public Sprite LoadSprite(string name)
	{
		Dictionary<string, Sprite> dictionary = new Dictionary<string, Sprite>();
		dictionary = SupportLoadBundle.CheckLoadAssetBundle();
		Sprite result = null;
		try
		{
			dictionary.TryGetValue(name, out result);
			return result;
		}
		catch (Exception)
		{
			return result;
		}
	}
}
