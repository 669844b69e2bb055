/*
 * Drives one upgrade slot on the upgrade screen. It reads the item's level from PlayerPrefs and
 * shows the matching level image. Below level 3 it reads the current-rank and next-rank rows from
 * a SQLite table to get the unlock level, the price and the before and after values.
 * UpdateStateButton then styles the price button by comparing the player's open level, and coins
 * plus gems converted by the exchange rate, against those values. A click either opens an info
 * popup for a locked item or copies this slot's values into the shared SetInforUpgradeControl
 * popup and opens it.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DragUpgradeControl : MonoBehaviour
{
    /// <summary>
    /// ConnectDB opens this connection and LoadInfor runs its queries on it. LoadInfor closes both
    /// the reader and the connection when it is done, so each load opens a new connection.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Holds the first slot that gets enabled; OnEnable leaves it unchanged for every later slot.
    /// </summary>
    public static DragUpgradeControl instance;

    public TypeUpgrade typeUpgrade;
    /// <summary>
    /// Expected to hold three images, one per level: index i shows level i + 1.
    /// </summary>
    [SerializeField]
    private Image[] itemLevel;
    public GameObject iconBest;
    public GameObject recoment;
    [SerializeField]
    private Text txtPrice;

    public string KeyUpgrade;
    public string ImageLoad;
    public string KeyTranslate;

    public int idProduct;

    public int indexRecoment;

    public Image iconCoin;
    private string path = string.Empty;

    private int priceUpgrade;
    private int levelUnlock;

    private int upgradeLevel;

    /// <summary>
    /// Column 2 of the current-rank row; it is passed to the popup as the "before" value.
    /// </summary>
    private int dbCurrent;
    /// <summary>
    /// Column 2 of the next-rank row; it is passed to the popup as the "after" value.
    /// </summary>
    private int dbLevelUp;

    /// <summary>
    /// Set by UpdateStateButton. When it is false, ClickButtonPrice shows the locked-item info
    /// popup instead of the upgrade popup.
    /// </summary>
    public bool isUnlock;

    protected string nameTranslate = string.Empty;
    private SetInforUpgradeControl _upgradeControl;
    public Button btnPrice;

	private void OnEnable()
	{
        // Keeps the earlier slot as the instance if one is already stored.
        if (instance)
        {
            return;
        }

        instance = this;
	}

	// Use this for initialization
	void Start()
    {
        btnPrice.onClick.AddListener(ClickButtonPrice);
        LoadAllItemOnScene();
    }

    public void LoadAllItemOnScene()
    {
        // A missing key counts as level 1.
        upgradeLevel = PlayerPrefs.GetInt(KeyUpgrade, 1);

        for (int i = 0; i < 3; i++)
        {
            // For example, level 2 turns on only itemLevel[1] and gives it the sprite named
            // ImageLoad + "2".
            if (i == upgradeLevel - 1) // turn on
            {
                itemLevel[i].gameObject.SetActive(true);
                itemLevel[i].sprite = LoadImage(ImageLoad + upgradeLevel);
            }
            else // turn off
            {
                itemLevel[i].gameObject.SetActive(false);
            }
        }

        // Level 3 is the top, so nothing is read from the database. priceUpgrade and levelUnlock
        // keep their earlier values, which are zero on a first load.
        if (upgradeLevel < 3)
        {
            LoadInfor(idProduct, upgradeLevel);
        }
        else
        {
            btnPrice.gameObject.SetActive(false);
            iconBest.SetActive(true);
        }

        if (KeyTranslate != string.Empty)
        {
            nameTranslate = LocalizationText.GetText(KeyTranslate);
        }
        else { nameTranslate = "Not translate"; }

        // Must come after LoadInfor, which sets priceUpgrade.
        txtPrice.text = priceUpgrade.ToString();

        UpdateStateButton();

    }

    public void UpdateStateButton()
    {
        // For example, with price 500, 200 coins, 4 gems and an exchange rate of 100, the total is
        // 600. That covers 500, so the button stays active. With 2 gems the total is 400 and the
        // button is greyed.
        if (GameConstan.GetLevelOpen() >= levelUnlock)
        {
            isUnlock = true;
            SetStatusActive();

            int currentCoin = GameConstan.GetCoin();
            int currentGem = GameConstan.GetGem() * GameConstan.exchangeRate;

            if (currentCoin + currentGem < priceUpgrade)
            {
                SetStatusDeacive();
            }
        }
        else
        {
            SetStatusDeacive();
            isUnlock = false;
        }
    }

    public void ClickButtonPrice()
    {
        // Clicks are ignored while SetInforUpgradeControl plays its upgrade effect; it sets this
        // flag and clears it after one second.
        if (UpgradeManage.isEffectUpgrade == true)
        {
            return;
        }

        if (!isUnlock)
        {
            UpgradeManage.intance.PopupInfo.SetActive(true);
            UpgradeManage.intance.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text = nameTranslate;
            return;
        }

        // A maxed item shows iconBest, so its clicks do nothing.
        if (iconBest.active == true)
        {
            return;
        }


        OnShowPopupUpgrade();

        SoundManager.instance.SoundButtonClick();
    }

    private void OnShowPopupUpgrade()
    {
        // The popup is shared by all slots. Its fields must be filled before SetActive, because
        // its OnEnable builds the UI from them.
        _upgradeControl = UIUpgradeHandle.Instance.upgradeControl;

        _upgradeControl.typeUpgrade = typeUpgrade;
        _upgradeControl.nameItem = nameTranslate;
        _upgradeControl.keyUpgrade = KeyUpgrade;
        _upgradeControl.priceCoin = priceUpgrade;
        _upgradeControl.idProductItem = idProduct;

        // Only the level types get level numbers, shown as the current level and the next one.
        if (typeUpgrade == TypeUpgrade.Number ||
            typeUpgrade == TypeUpgrade.TimeAndNumber)
        {
            _upgradeControl.number1 = upgradeLevel;
            _upgradeControl.number2 = upgradeLevel + 1;
        }

        // Price, Time and TimeAndNumber show before and after values from the database.
        if (typeUpgrade == TypeUpgrade.Price ||
            typeUpgrade == TypeUpgrade.Time ||
            typeUpgrade == TypeUpgrade.TimeAndNumber)
        {
            _upgradeControl.dbCurrent = this.dbCurrent;
            _upgradeControl.dbLevelUp = dbLevelUp;
        }


        _upgradeControl.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fetches the sprite dictionary again on every call. A name that is missing from it returns a
    /// null sprite.
    /// </summary>
    public Sprite LoadImage(string name)
    {
        Dictionary<string, Sprite> _sprAtlas = new Dictionary<string, Sprite>();
        _sprAtlas = SupportLoadBundle.CheckLoadAssetBundle();
        Sprite spr = null;

        try
        {
            _sprAtlas.TryGetValue(name, out spr);
        }
        catch (Exception e)
        {

        }

        return spr;
    }

    protected void SetStatusActive()
    {
        btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprEnable;
        iconCoin.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }

    protected void SetStatusDeacive()
    {
        btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprDisable;
        iconCoin.sprite = UIUpgrade.instance.coinDeactive;
        txtPrice.color = Color.gray;
    }

    public void SetStatusRecoment()
    {
        btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
        iconCoin.sprite = UIUpgrade.instance.coinActive;
        txtPrice.color = Color.white;
    }

    /// <summary>
    /// index is the current level, used as the rank. For example, at level 1 the unlock level,
    /// indexRecoment and dbCurrent come from rank 1, while the price and dbLevelUp come from rank
    /// 2. If several rows match, the last one wins. If no row matches, the fields keep their
    /// previous values.
    /// </summary>
    protected void LoadInfor(int id, int index)
    {
        ConnectDB();
        string Table = UIUpgradeHandle.Instance.TableUpgrade;

        string query = "select * from '" + Table + "' where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(query, this._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());

        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            levelUnlock = _reader.GetInt32(3);
            indexRecoment = _reader.GetInt32(7);

            dbCurrent = _reader.GetInt32(2);
        }
        _reader.Close();

        string queryLevelUp = "select * from '" + Table + "' where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(queryLevelUp, this._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        // The next rank's row holds the cost of reaching that rank.
        _cmd.Parameters.AddWithValue("@rank", (index + 1).ToString());

        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            priceUpgrade = _reader.GetInt32(5);
            dbLevelUp = _reader.GetInt32(2);
        }

        _reader.Close();
        this._conn.Close();
    }

    public void ConnectDB()
    {
        try
        {
            // Android uses persistentDataPath. Other platforms use dataPath.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }

            // On first run, the packaged database is copied from the app archive to the path
            // chosen above.
            if (!File.Exists(path))
            {
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone)
                {

                }
                File.WriteAllBytes(path, loadDB.bytes);
            }

            // An existing file path stored under this PlayerPrefs key takes precedence over the
            // default path.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                this._conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
            {
                this._conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
}
