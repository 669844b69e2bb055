/*
 * A decoration slot that the player clicks while decorating, backed by the DecorateSushi table in
 * a local SQLite file and by saved prefs. OnEnable reads the two bonus groups into GameSetting.
 * Start and each click run RefeshItem, which picks the slot image, notes any running countdown and
 * adds this slot's coin and whisk bonus. A click then loads prices and opens either the buy-time
 * popup or the decorate popup. The countdown fields set by CheckItemToUse are read by
 * LoadPriceItem, so the refresh must come first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

public class ClickDecorateSushi : MonoBehaviour, IPointerClickHandler
{
	public SqliteConnection _conn;
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;

	/// <summary>
	/// Set in Awake, so it holds whichever instance woke last.
	/// </summary>
	public static ClickDecorateSushi instance;

	public Decorate_Type _type;

	public GameObject popupDecorate;
	public GameObject iconTime;
	public BuyTimeDecorate _buyTimeDecorate;
	string path = string.Empty;
	Vector3 _vec_image = Vector3.zero;
	private bool isCountTime;
	private int indexItemCountTime;
	private DecorateSushi _decorateSushi;
	private string keyCountTime;
	private Image _this_image;
	private Image _parent_this_image;
	private CountTimeDecorate _count_time;

	void Awake()
	{
		instance = this;
	}

	void ConnectDB ()
	{
		try {
			// Off Android the database sits beside the game data; on Android it lives in
			// persistent storage.
			if (Application.platform != RuntimePlatform.Android) {
				path = Application.dataPath + "/" + GameConstan.dataName;
			} else {
				path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}

			// On first run the bundled copy is read from inside the APK and written out, blocking
			// until the read completes.
			if (!File.Exists (path)) {
				WWW www = new WWW ("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!www.isDone) {
				}
				File.WriteAllBytes (path, www.bytes);
			}
			// A path saved in prefs wins, but only if that file still exists.
			if (PlayerPrefs.HasKey ("PATH_DATABASE1_1_7") && File.Exists (PlayerPrefs.GetString ("PATH_DATABASE1_1_7"))) {
				_conn = new SqliteConnection ("URI=file:" + PlayerPrefs.GetString ("PATH_DATABASE1_1_7"));
			} else {
				_conn = new SqliteConnection ("URI=file:" + path);
			}

			_conn.Open ();
		} catch (System.Exception ex) {
			Debug.Log (ex.ToString ());
		}
	}

	/// <summary>
	/// Fills the shared price arrays in row order: row j of the result goes to slot j, so row order
	/// decides which price tier each slot holds.
	/// </summary>
	void LoadPriceItem (int index)
	{
		int j = 0;

		ConnectDB ();
		string sql = "select * from DecorateSushi where IdItem=" + index;
		_cmd = new SqliteCommand (sql, _conn);
		_reader = _cmd.ExecuteReader ();
		while (_reader.Read ()) {
			DecorateSushiData.PriceCoin [j] = _reader.GetInt32 (3);
			DecorateSushiData.PriceGem[j] = _reader.GetInt32(4);
			DecorateSushiData.PriceTime [j] = _reader.GetInt32 (5);
			DecorateSushiData.TimeWait [j] = _reader.GetInt32 (8);
			j++;
		}

		// While a countdown runs, only its own time price is passed on, picked by
		// indexItemCountTime; e.g. a timer key ending in 2 gives index 1.
		if (isCountTime || iconTime.activeSelf) {
			_buyTimeDecorate.priceTime = DecorateSushiData.PriceTime [indexItemCountTime];
			_buyTimeDecorate.keyCountTime = keyCountTime;
			_buyTimeDecorate.type = _type;
			_buyTimeDecorate.gameObject.SetActive (true);
		} else {
			popupDecorate.SetActive (true);
		}

		// The reader is closed before its connection.
		_reader.Close ();
		_conn.Close();
	}

	/// <summary>
	/// IdItem 1 feeds group 1, used by the two counters; IdItem 3 feeds group 2, used by the other
	/// slots. If several rows match, the last row read wins.
	/// </summary>
	void LoadPercentItem ()
	{
		ConnectDB ();
		string sql = "select * from DecorateSushi where IdItem = 1 and Rank = 1";
		_cmd = new SqliteCommand (sql, _conn);
		_reader = _cmd.ExecuteReader ();
		while (_reader.Read ()) {
			GameSetting.PercentWisk1 =_reader.GetInt32(6);
			GameSetting.PercentCoinAll1 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem1 = _reader.GetInt32(9);
		}

		_reader.Close ();

		string sql1 = "select * from DecorateSushi where IdItem = 3 and Rank = 1";
		_cmd = new SqliteCommand (sql1, _conn);
		_reader = _cmd.ExecuteReader ();
		while (_reader.Read ()) {
			GameSetting.PercentWisk2 =_reader.GetInt32(6);
			GameSetting.PercentCoinAll2 = _reader.GetInt32(7);
			GameSetting.PercentCoinItem2 = _reader.GetInt32(9);
		}

		_reader.Close ();
		_conn.Close();
	}

	void OnEnable()
	{
		LoadPercentItem ();
	}

	// Use this for initialization
	void Start ()
	{
		_this_image = this.gameObject.GetComponent<Image> ();
		// The first position is saved before SetPositionButtonDecorate moves the button, so
		// repeated moves stay at the same offset.
		_vec_image = _this_image.transform.localPosition;
		_parent_this_image = this.gameObject.transform.parent.GetComponent<Image> ();

		_count_time = iconTime.GetComponent<CountTimeDecorate> ();

		// kiem tra co bat decorate len
		_decorateSushi = popupDecorate.GetComponent<DecorateSushi> ();
		if (GameSetting.isDecorate) {
			_this_image.enabled = true;
		} else {
			_this_image.enabled = false;
		}

		RefeshItem ();
		UIDecorateControl.instace.UpdatePercent ();
	}

	/// <summary>
	/// Sets the slot sprite and countdown state, then adds bonuses. Timer keys are tried with
	/// suffixes 1 to 3 and the first one found wins.
	/// </summary>
	void CheckItemToUse (string nameKey, string nameImageLoad)
	{
		isCountTime = false;
		for (int i = 0; i < 3; i++) {
			if (PlayerPrefs.HasKey ("Dem3" + nameKey + (i + 1))) {
				
				_count_time.nameKey = nameKey + (i + 1);

				isCountTime = true;
				indexItemCountTime = i;
				keyCountTime = "Dem3" + nameKey + (i + 1);

				if (GameSetting.isDecorate) {
					iconTime.SetActive (true);
				} else {
					iconTime.SetActive (false);
				}
				break;
			}
		}

		if (!isCountTime) {
			iconTime.SetActive (false);
		}

		// Owned variants 0 to 3 are checked; the first owned one with a chosen image shows that
		// image and ends the loop. Sprites are named by the key plus a number, e.g. "table0".
		for (int i = 0; i < 4; i++) {
			if (DecorateSushiData.GetValues (nameKey + i) > 0) {
				// neu dang chay do item thi set hien 
				SetPositionButtonDecorate ();

				if (DecorateSushiData.GetImageUse (nameKey) > 0) {
					_parent_this_image.enabled = true;
					_parent_this_image.sprite = LoadSprite (nameImageLoad + DecorateSushiData.GetImageUse (nameKey));

					break;
				} else {
					// Only at variant 0 is the empty look set: the table shows its base sprite and
					// other slots hide their image.
					if (i == 0) {
						if (_type != Decorate_Type.Table) {
							_parent_this_image.enabled = false;
						} else {
							_parent_this_image.sprite = LoadSprite (nameImageLoad + 0);
						}
					}
				}
			} else {
				if (i == 0) {
					if (_type != Decorate_Type.Table) {
						_parent_this_image.enabled = false;
					} else {
						_parent_this_image.sprite = LoadSprite (nameImageLoad + 0);
					}
				}
			}
		}

		// A running countdown overrides the chosen image with the variant being built; e.g. index
		// 1 shows the sprite with suffix 2.
		if (GameSetting.isDecorate) {
			if (isCountTime || iconTime.activeSelf) {
				_parent_this_image.enabled = true;
				_parent_this_image.sprite = LoadSprite (nameImageLoad + (indexItemCountTime + 1));
			}
		}

		if (!GameSetting.isLockAddPercent) {
			CheckPercentCoinGem (nameKey);
		}
	}

	// hien vi tri cu tren item
	public void SetPositionButtonDecorate ()
	{
		// The button shrinks to 50 by 50 and moves up and to the left; from (100, 200) it goes to
		// (50, 250).
		_this_image.transform.localPosition = new Vector3 (_vec_image.x - 50, _vec_image.y + 50, 0);
		_this_image.rectTransform.sizeDelta = new Vector2 (50, 50);
		if (_this_image.transform.childCount > 0) {
			_this_image.transform.GetChild (0).GetComponent<Image> ().enabled = true;
		}
	}

	void CheckPercentCoinGem (string nameKey)
	{
		if (GameSetting.isEndlessLv)
			return;
		
		// The counter stops rising at 5 and then sets the lock, so RefeshItem adds bonuses on at
		// most five calls.
		if (GameSetting.countAddPercent <= 5) {
			GameSetting.countAddPercent++;
			if (GameSetting.countAddPercent == 5) {
				GameSetting.isLockAddPercent = true;
			}
		}

		int count = 0;
		// Both flags are reset each call, so they end up describing the last slot checked.
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		// Only variants that are owned and whose timer has finished are counted.
		for (int i = 0; i < 4; i++) {
			bool isFinishTime = SupportDecorate.CheckFinishTimeDecorate ("Dem3" + nameKey + i);
			if (DecorateSushiData.GetValues (nameKey + i) > 0 && isFinishTime) {
				count++;
			}
		}
		// One finished variant adds the item bonus of this slot's group; three or more also add
		// the full-set coin bonus. Counter with 3: Wisk1, CoinItem1 and CoinAll1.
		if (count > 0) {
			if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter) {
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
			} else {
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
			}

			GameSetting.isDecorateItem = true;
		}

		if (count >= 3) {
			if (_type == Decorate_Type.LeftCounter || _type == Decorate_Type.RightCounter) {
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
			} else {
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
			}

			GameSetting.isDecorateFull = true;
		}
	}

	public void RefeshItem ()
	{
		switch (_type) {
		case Decorate_Type.LeftCounter:
			CheckItemToUse (DecorateSushiData._nameTree, DecorateSushiData._nameTree);
			break;
		case Decorate_Type.RightCounter:
			CheckItemToUse (DecorateSushiData._nameChar, DecorateSushiData._nameChar);
			break;
		case Decorate_Type.Table:
			CheckItemToUse (DecorateSushiData._nameTable, DecorateSushiData._nameTable);
			break;
		case Decorate_Type.Flower:
			CheckItemToUse (DecorateSushiData._namePlant, DecorateSushiData._namePlant);
			break;
		case Decorate_Type.Machine:
			CheckItemToUse (DecorateSushiData._namePicture, DecorateSushiData._namePicture);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Totals are zeroed first, then summed over all five slot keys. The flags end up reflecting
	/// the picture slot, checked last.
	/// </summary>
	public void CheckPercentCoinGemAll ()
	{
		GameSetting.PercentTotalWisk = 0;
		GameSetting.PercentTotalCoin = 0;

		CheckPercentCoinGem2 (DecorateSushiData._nameChar);
		CheckPercentCoinGem2 (DecorateSushiData._namePlant);
		CheckPercentCoinGem2 (DecorateSushiData._nameTable);
		CheckPercentCoinGem2 (DecorateSushiData._nameTree);
		CheckPercentCoinGem2 (DecorateSushiData._namePicture);
	}

	/// <summary>
	/// Same count as CheckPercentCoinGem, but the group is chosen by key name, and there is no
	/// endless-level skip or lock.
	/// </summary>
	void CheckPercentCoinGem2 (string nameKey)
	{
		int count = 0;
		GameSetting.isDecorateFull = false;
		GameSetting.isDecorateItem = false;
		for (int i = 0; i < 4; i++) {
			bool isFinishTime = SupportDecorate.CheckFinishTimeDecorate ("Dem3" + nameKey + i);
			if (DecorateSushiData.GetValues (nameKey + i) > 0 && isFinishTime) {
				count++;
			}
		}
		if (count > 0) {
			if (nameKey == DecorateSushiData._nameTree || nameKey == DecorateSushiData._nameChar) {
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk1;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem1;
			} else {
				GameSetting.PercentTotalWisk += GameSetting.PercentWisk2;
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinItem2;
			}

			GameSetting.isDecorateItem = true;
		}

		if (count >= 3) {
			if (nameKey == DecorateSushiData._nameTree || nameKey == DecorateSushiData._nameChar) {
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll1;
			} else {
				GameSetting.PercentTotalCoin += GameSetting.PercentCoinAll2;
			}

			GameSetting.isDecorateFull = true;
		}
	}


	public void OnPointerClick (PointerEventData eventData)
	{
		if (!GameSetting.isDecorate) {
			return;
		}

		// Clicks are ignored while the countdown box is shown.
		if (_count_time.imgBox.gameObject.activeSelf) {
			return;
		}

		RefeshItem ();

		_decorateSushi._typeName = _type;
		// Each slot type maps to an IdItem from 1 to 5.
		switch (_type) {
		case Decorate_Type.LeftCounter:
			LoadPriceItem (1);
			break;
		case Decorate_Type.RightCounter:
			LoadPriceItem (2);
			break;
		case Decorate_Type.Table:
			LoadPriceItem (3);
			break;
		case Decorate_Type.Flower:
			LoadPriceItem (4);
			break;
		case Decorate_Type.Machine:
			LoadPriceItem (5);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Returns null when the name is absent; an exception from the lookup also gives null.
	/// </summary>
	public Sprite LoadSprite (string name)
	{
		Sprite obj = null;
		try {
			GameSetting.listSushi.TryGetValue (name, out obj);
		} catch (System.Exception) {
		}
		return obj;
	}
}
