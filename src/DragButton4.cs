/*
 * Handles presses on the kitchen buttons of a sushi cooking scene, where each instance's FoodID
 * decides what a press does: placing plates, building a sushi mat from ingredients, rolling and
 * serving sushi, or starting the rice pan, soup machine and tea clocks. On each enable it reads
 * prices and cook times from a local SQLite table through ConnectDB and LoadPrice, copies them
 * into GameSetting, and then sets the tea clocks; Start afterwards picks the pan animation for the
 * current upgrade level. OnPointerDown moves integer state codes held outside this class: the
 * mat's itemFood.state, the plate slots in GameManage.SetState_ListDish_Bugger, and the pan and
 * machine dictionaries. The mat handle is static and shared, so every button acts on the same mat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mono.Data.Sqlite;

/// <summary>
/// Implementing IPointerDownHandler makes the EventSystem call OnPointerDown when the press begins,
/// so each press acts once, without waiting for release.
/// </summary>
public class DragButton4 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Connection, command and reader are shared fields that every LoadPrice call replaces; the
    /// connection opens in ConnectDB and closes at the end of each LoadPrice.
    /// </summary>
    public SqliteConnection _conn;

    public SqliteCommand _cmd;

    public SqliteDataReader _reader;

    /// <summary>
    /// Set outside this class when the pan's rice is done; while true and the pan is busy, a
    /// PanSushi press moves the rice onto the riceCook slots and clears the flag.
    /// </summary>
    public bool RiceCompletel = false;

    /// <summary>
    /// Set outside this class when the pan's rice has burned; a PanSushi press then throws it away,
    /// resets the pan and clears the flag.
    /// </summary>
    public bool burn = false;

    /// <summary>
    /// Indexed by upgrade level minus one in Start, so it needs three entries for a level 3 pan or
    /// soup machine.
    /// </summary>
    public GameObject[] animationSkeleton;

    /// <summary>
    /// Shown when PanSushi or PanSoup cooking starts; for upgrade levels other than 1 to 3, Start
    /// leaves whatever value the inspector gave it.
    /// </summary>
    public GameObject skeletonAnim;

    /// <summary>
    /// Rebuilt on each OnEnable with a single "Coke" entry set to 0.
    /// </summary>
    public Dictionary<string, int> StateCoke;

    /// <summary>
    /// Database file location, chosen per platform in ConnectDB.
    /// </summary>
    private string path = string.Empty;

    /// <summary>
    /// Read by GetSPriteAtlas: index 0 for upgrade level 1, index 1 for level 2, index 2 for every
    /// other level, so three atlases are needed.
    /// </summary>
    public UnityEngine.U2D.SpriteAtlas[] spriteAtlasSushi;

    /// <summary>
    /// Unity serializes FoodID as the member's integer value, so inserting or reordering members
    /// here changes the function that existing scene objects get.
    /// </summary>
    public enum Function
    {
        Dish,
        PanSushi,
        PanSoup,
        Rice,
        RiceSuhi,
        Seaweed,
        Avocado,
        Tuna,
        Salmon,
        TableSushi,
        Knife,
        Onion,
        Ginger,
        Wasabi,
        Tea
    }

    /// <summary>
    /// Selects the branch taken in OnEnable, Start and OnPointerDown. It is a public field, so
    /// Unity stores it per object.
    /// </summary>
    public Function FoodID;

    /// <summary>
    /// Holds the last value LoadPrice read. A query with no rows leaves the earlier value in place.
    /// </summary>
    protected int Price;

    /// <summary>
    /// Off Android the path uses dataPath and on Android persistentDataPath. If no file exists
    /// there, the packaged database is copied in first. The connection then prefers the path saved
    /// in PlayerPrefs under PATH_DATABASE1_1_7 when that file exists. An exception is only logged,
    /// so callers continue with whatever _conn already holds.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                this.path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                this.path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            // On Android the packaged file sits inside the APK and can only be reached through the
            // jar:file URL. It is read with WWW and written out once, so later launches find the
            // copy and skip this step.
            if (!System.IO.File.Exists(this.path))
            {
                WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Busy-waits on the calling thread until the whole download is done, because the
                // bytes are written on the next line.
                while (!wWW.isDone)
                {
                }
                System.IO.File.WriteAllBytes(this.path, wWW.bytes);
            }
            // A saved path wins only while its file still exists; otherwise the copy at this.path
            // is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7", null)))
            {
                this._conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7", null));
            }
            else
            {
                this._conn = new SqliteConnection("URI=file:" + this.path);
            }
            this._conn.Open();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }


    /// <summary>
    /// Opens a fresh connection, reads the third column of the UpgradeSushi row matching product id
    /// and rank, stores it in Price and closes everything. Both parameters are bound as strings. If
    /// several rows match, the last one read wins; if none match, Price keeps its old value.
    /// Example: LoadPrice(5, GameSetting.TunaUp) with TunaUp 2 reads the row IdProduct 5, Rank 2,
    /// and OnEnable copies the result into PriceTuna.
    /// </summary>
    protected void LoadPrice(int id, int index)
    {
        this.ConnectDB();
        string cmdText = "select * from UpgradeSushi where IdProduct=@id and Rank=@rank";
        this._cmd = new SqliteCommand(cmdText, this._conn);
        this._cmd.Parameters.AddWithValue("@id", id.ToString());
        this._cmd.Parameters.AddWithValue("@rank", index.ToString());
        this._reader = this._cmd.ExecuteReader();
        // GetInt32(2) takes the third column of a select * result, so the price depends on the
        // table's column order.
        while (this._reader.Read())
        {
            this.Price = this._reader.GetInt32(2);
        }
        // Closing here lets the next call open its own connection; one OnEnable makes up to five
        // calls in a row.
        this._reader.Close();
        this._conn.Close();
    }

    /// <summary>
    /// Runs every time the object is enabled, so prices and times are reloaded after upgrades and
    /// whenever a hidden button, such as Rice after it hides itself, is shown again. LoadTimeCook
    /// must run before CokeUpgrade, because CokeUpgrade reads GameSetting.TimeTea. For Dish,
    /// PanSushi, Rice, RiceSuhi, TableSushi and Knife, the switch below loads no price.
    /// </summary>
    private void OnEnable()
    {
        this.StateCoke = new Dictionary<string, int>();
        this.LoadTimeCook();

        // The dictionary was created two lines above, so the key is absent here and the first
        // branch is the one taken.
        if (!this.StateCoke.ContainsKey("Coke"))
        {
            this.StateCoke.Add("Coke", 0);
        }
        else
        {
            this.StateCoke.Add("Coke", 0);
        }
        this.CokeUpgrade();
        // The first LoadPrice argument is the product id in UpgradeSushi and the second the item's
        // upgrade level. For example, Onion reads product 12 and PanSoup product 11, at their
        // current upgrade levels.
        switch (this.FoodID)
        {
            case DragButton4.Function.Seaweed:
                this.LoadPrice(4, GameSetting.SeaweedUp);
                GameSetting.PriceSeaWeed = this.Price;
                break;
            case DragButton4.Function.Tuna:
                this.LoadPrice(5, GameSetting.TunaUp);
                GameSetting.PriceTuna = this.Price;
                break;
            case DragButton4.Function.Salmon:
                this.LoadPrice(6, GameSetting.SalmonUp);
                GameSetting.PriceSalmon = this.Price;
                break;
            case DragButton4.Function.Avocado:
                this.LoadPrice(7, GameSetting.AvocadoUp);
                GameSetting.PriceAvocado = this.Price;
                break;
            case DragButton4.Function.Wasabi:
                this.LoadPrice(8, GameSetting.WasabiUp);
                GameSetting.PriceWasabi = this.Price;
                break;
            case DragButton4.Function.Ginger:
                this.LoadPrice(9, GameSetting.GingerUp);
                GameSetting.PriceGinger = this.Price;
                break;
            case DragButton4.Function.Onion:
                this.LoadPrice(12, GameSetting.OnionUp);
                GameSetting.PriceOnion = this.Price;
                break;
            case DragButton4.Function.PanSoup:
                this.LoadPrice(11, GameSetting.PanSoupUp);
                GameSetting.PriceSoup = this.Price;
                break;
            case DragButton4.Function.Tea:
                this.LoadPrice(14, GameSetting.TeaUp);
                GameSetting.PriceTea = this.Price;
                break;
        }
    }

    /// <summary>
    /// Runs once, after the first OnEnable. It picks the cooking animation matching the upgrade
    /// level: level 1 uses animationSkeleton[0], level 2 uses [1], level 3 uses [2]. A PanSushi
    /// object named "hand" is skipped here, and its presses in OnPointerDown never show
    /// skeletonAnim.
    /// </summary>
    private void Start()
    {
        if (this.FoodID == DragButton4.Function.PanSushi && base.transform.name != "hand")
        {
            switch (GameSetting.PanSushiUp)
            {
                case 1:
                    this.skeletonAnim = this.animationSkeleton[0];
                    break;
                case 2:
                    this.skeletonAnim = this.animationSkeleton[1];
                    break;
                case 3:
                    this.skeletonAnim = this.animationSkeleton[2];
                    break;
            }
        }
        else if (this.FoodID == DragButton4.Function.PanSoup)
        {
            switch (GameSetting.PanSoupUp)
            {
                case 1:
                    this.skeletonAnim = this.animationSkeleton[0];
                    break;
                case 2:
                    this.skeletonAnim = this.animationSkeleton[1];
                    break;
                case 3:
                    this.skeletonAnim = this.animationSkeleton[2];
                    break;
            }
        }
    }


    /// <summary>
    /// Rice time uses the PanSushiUp level and soup time uses SoupUp. Tea time uses the tea machine's
    /// level (TeaMachineUp), which the tea machine's upgrade raises. The rice price is loaded here too:
    /// the rice buttons show only once rice is cooked.
    /// </summary>
    private void LoadTimeCook()
    {
        // Every call overwrites Price, so each result is copied into GameSetting before the next
        // query. Products 3, 1, 10 and 13 feed PriceRice, TimeRice, TimeSoup and TimeTea.
        this.LoadPrice(3, GameSetting.RiceUp);
        GameSetting.PriceRice = this.Price;
        this.LoadPrice(1, GameSetting.PanSushiUp);
        GameSetting.TimeRice = this.Price;
        this.LoadPrice(10, GameSetting.SoupUp);
        GameSetting.TimeSoup = this.Price;
        this.LoadPrice(13, GameSetting.TeaMachineUp);
        GameSetting.TimeTea = this.Price;
    }

    /// <summary>
    /// Static, so one ItemFood is shared by all DragButton4 instances. The getter fetches
    /// ItemFood.intance on first use and again whenever the cache is null.
    /// </summary>
    protected static ItemFood _itemFood = null;
    protected static ItemFood itemFood
    {   
        get
        {
            if (_itemFood == null)
                _itemFood = ItemFood.intance;
            return _itemFood;
        }
    }

    /// <summary>
    /// Cached on first use by finding the object tagged GameController. That object must exist and
    /// carry a GameManage, or the getter returns null or throws.
    /// </summary>
    protected GameManage _manage;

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
    /// While GameSetting.isDecorate is set, all presses are ignored. Dish, Wasabi, Ginger and
    /// TableSushi scan plate slots "Bugger0" up to Dish_Bugger_Num minus one in order, changing the
    /// first slot in a matching state. Rice, Seaweed, Tuna, Salmon and Avocado move the shared mat
    /// between state codes. PanSushi and PanSoup start or empty their cookers. RiceSuhi, Knife and
    /// Tea have no case, so a press on them does nothing.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameSetting.isDecorate)
            return;
        DragButton4.Function functionID = this.FoodID;
        switch (functionID)
        {
            case DragButton4.Function.Dish:
                {
                    // The slot count also serves as the plate sprite index, with 4 capped at 3.
                    // For example, four slots use index 3 and two slots use index 2.
                    int num5 = GameSetting.Dish_Bugger_Num;
                    if (num5 == 4)
                    {
                        num5 = 3;
                    }
                    // Slots holding a plate (state 1) before the first empty slot are shown again
                    // with their scale reset. The first empty slot (state 0) gets a plate, and the
                    // loop stops there, so one press adds at most one plate. Example with three
                    // slots in states 1, 0, 0: slot 0 is refreshed, slot 1 becomes 1, slot 2 is
                    // untouched.
                    for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
                    {
                        if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 0)
                        {
                            this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 1;
                            this.Manage.Bugger[j].gameObject.SetActive(true);
                            this.Manage.Bugger[j].sprite = FoodManage4.instance.GetSPriteAtlas("dish-sushi", num5);
                            // Pop tween to 1.2 by 1.1 over 0.2 s, then back to one. The break
                            // right after means j keeps this slot's index, and the callback reads
                            // that index.
                            LeanTween.scale(Manage.Bugger[j].gameObject, new Vector3(1.2f, 1.1f, 1f), 0.2f).setOnComplete(()=> {
                                LeanTween.scale(Manage.Bugger[j].gameObject, Vector3.one, 0.2f);
                            });

                            // In the tutorial, placing a plate advances to step 1.
                            if(TutorialRes4.isTutorial && TutorialRes4.instance)
                            {
                                TutorialRes4.instance.SetStep(1);
                            }

                            SoundManager.instance.Sound_Dish();
                            break;
                        }
                        else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 1)
                        {
                            this.Manage.Bugger[j].gameObject.SetActive(true);
                            this.Manage.Bugger[j].gameObject.transform.localScale = Vector3.one;
                            this.Manage.Bugger[j].sprite = FoodManage4.instance.GetSPriteAtlas("dish-sushi", num5);
                        }
                    }
                    break;
                }
            case DragButton4.Function.Onion:
                {
                    // Only the first PanSoupUp soup slots are checked. The first slot in state 1
                    // becomes 2, with the soup-2 sprite and order id 34, so one press serves one
                    // slot.
                    for (int k = 0; k < GameSetting.PanSoupUp; k++)
                    {
                        if (this.Manage.List_Fried["Fried" + k] == 1)
                        {
                            this.Manage.List_Fried["Fried" + k] = 2;
                            this.Manage.Fried[k].GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("soup-2", GameSetting.PanSoupUp);
                            this.Manage.Fried[k].GetComponent<DragOderFood4>().idFood = 34;
                            break;
                        }
                    }
                    break;
                }
            case DragButton4.Function.Rice:
                // Ingredient presses are refused once the sushi is rolled (isDone), while the roll
                // runs, or while the animator is on. ResetTableSushi clears all three conditions.
                if (itemFood.isDone || itemFood.isRunAnimation || itemFood.animate.enabled == true)
                    break;
                // Rice moves the mat from each state it accepts to a state with rice: 0→2, 1→3,
                // 12→4, 13→5, 14→6, 15→7, 16→8, 17→9, 18→10, 19→21, 20→11. After a change the
                // button hides itself, so rice can be added once until the button is enabled
                // again. Any other state leaves both the mat and the button as they are.
                if (itemFood.state == 0)
                {
                    itemFood.state = 2;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-2", 0);
                    base.gameObject.SetActive(false);
                    // In the tutorial the step moves to 5 and the first cooked-rice slot is hidden
                    // as its rice is used.
                    if(TutorialRes4.isTutorial)
                    {
                        TutorialRes4.instance.SetStep(5);
                        itemFood.riceCook[0].SetActive(false);
                    }
                }
                else if (itemFood.state == 1)
                {
                    itemFood.state = 3;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-3", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 12)
                {
                    itemFood.state = 4;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-4", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 13)
                {
                    itemFood.state = 5;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-5", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 14)
                {
                    itemFood.state = 6;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-6", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 15)
                {
                    itemFood.state = 7;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-7", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 16)
                {
                    itemFood.state = 8;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-8", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 17)
                {
                    itemFood.state = 9;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-9", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 18)
                {
                    itemFood.state = 10;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-10", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 19)
                {
                    itemFood.state = 21;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-21", 0);
                    base.gameObject.SetActive(false);
                }
                else if (itemFood.state == 20)
                {
                    itemFood.state = 11;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-11", 0);
                    base.gameObject.SetActive(false);
                }
                break;
            case DragButton4.Function.Seaweed:
                if (itemFood.isDone || itemFood.isRunAnimation || itemFood.animate.enabled == true)
                        break;
                // Seaweed maps 0→1, 2→3, 4→5, 6→7, 8→9, 12→13, 14→15, 16→17, 19→20, 21→11, and its
                // button stays visible. The end state does not depend on tap order: Rice then
                // Seaweed goes 0→2→3, and Seaweed then Rice goes 0→1→3.
                if (itemFood.state == 0)
                {
                    itemFood.state = 1;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-1", 0);
                }
                else if (itemFood.state == 2)
                {
                    itemFood.state = 3;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-3", 0);

                    if(TutorialRes4.isTutorial)
                    {
                        TutorialRes4.instance.SetStep(5);
                    }
                }
                else if (itemFood.state == 4)
                {
                    itemFood.state = 5;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-5", 0);
                }
                else if (itemFood.state == 6)
                {
                    itemFood.state = 7;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-7", 0);
                }
                else if (itemFood.state == 8)
                {
                    itemFood.state = 9;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-9", 0);
                }
                else if (itemFood.state == 12)
                {
                    itemFood.state = 13;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-13", 0);
                }
                else if (itemFood.state == 14)
                {
                    itemFood.state = 15;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-15", 0);
                }
                else if (itemFood.state == 16)
                {
                    itemFood.state = 17;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-17", 0);
                }
                else if (itemFood.state == 19)
                {
                    itemFood.state = 20;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-20", 0);
                }
                else if (itemFood.state == 21)
                {
                    itemFood.state = 11;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-11", 0);
                }
                break;
            case DragButton4.Function.Tuna:
                if (itemFood.isDone || itemFood.isRunAnimation || itemFood.animate.enabled == true)
                    break;
                // Tuna maps 0→12, 1→13, 2→4, 3→5, 8→10, 16→18; other states are unchanged.
                // CheckTaskDisk runs after every press that passes the guard, whether or not the
                // state moved.
                if (itemFood.state == 2)
                {
                    itemFood.state = 4;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-4", 0);

                    if(TutorialRes4.isTutorial)
                    {
                        TutorialRes4.instance.SetStep(6);
                    }
                }
                else if (itemFood.state == 3)
                {
                    itemFood.state = 5;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-5", 0);
                }
                else if (itemFood.state == 1)
                {
                    itemFood.state = 13;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-13", 0);
                }
                else if (itemFood.state == 8)
                {
                    itemFood.state = 10;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-10", 0);
                }
                else if (itemFood.state == 0)
                {
                    itemFood.state = 12;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-12", 0);
                }
                else if (itemFood.state == 16)
                {
                    itemFood.state = 18;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-18", 0);
                }
                GameManage.instance.CheckTaskDisk();
                break;
            case DragButton4.Function.Salmon:
                if (itemFood.isDone || itemFood.isRunAnimation || itemFood.animate.enabled == true)
                    break;
                // Salmon maps 0→14, 1→15, 2→6, 3→7, 8→21, 9→11, 16→19, 17→20. Example: on an empty
                // mat, Avocado then Salmon goes 0→16→19, the same code that Salmon then Avocado
                // reaches through 0→14→19.
                if (itemFood.state == 2)
                {
                    itemFood.state = 6;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-6", 0);
                }
                else if (itemFood.state == 3)
                {
                    itemFood.state = 7;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-7", 0);
                }
                else if (itemFood.state == 9)
                {
                    itemFood.state = 11;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-11", 0);
                }
                else if (itemFood.state == 0)
                {
                    itemFood.state = 14;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-14", 0);
                }
                else if (itemFood.state == 1)
                {
                    itemFood.state = 15;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-15", 0);
                }
                else if (itemFood.state == 16)
                {
                    itemFood.state = 19;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-19", 0);
                }
                else if (itemFood.state == 8)
                {
                    itemFood.state = 21;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-21", 0);
                }
                else if (itemFood.state == 17)
                {
                    itemFood.state = 20;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-20", 0);
                }
                GameManage.instance.CheckTaskDisk();
                break;
            case DragButton4.Function.Avocado:
                if (itemFood.isDone || itemFood.isRunAnimation || itemFood.animate.enabled == true)
                    break;
                // Avocado maps 0→16, 1→17, 2→8, 3→9, 4→10, 6→21, 7→11, 12→18, 14→19, 15→20.
                if (itemFood.state == 2)
                {
                    itemFood.state = 8;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-8", 0);
                }
                else if (itemFood.state == 3)
                {
                    itemFood.state = 9;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-9", 0);
                }
                else if (itemFood.state == 4)
                {
                    itemFood.state = 10;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-10", 0);
                }
                else if (itemFood.state == 7)
                {
                    itemFood.state = 11;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-11", 0);
                }
                else if (itemFood.state == 0)
                {
                    itemFood.state = 16;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-16", 0);
                }
                else if (itemFood.state == 1)
                {
                    itemFood.state = 17;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-17", 0);
                }
                else if (itemFood.state == 12)
                {
                    itemFood.state = 18;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-18", 0);
                }
                else if (itemFood.state == 14)
                {
                    itemFood.state = 19;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-19", 0);
                }
                else if (itemFood.state == 15)
                {
                    itemFood.state = 20;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-20", 0);
                }
                else if (itemFood.state == 6)
                {
                    itemFood.state = 21;
                    itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat-21", 0);
                }
                GameManage.instance.CheckTaskDisk();
                break;
            case DragButton4.Function.TableSushi:
                // Any press clears a mat in the error state. Otherwise only states 4 and 5 can be
                // rolled. The first press starts the roll animation. A press after the roll is
                // done serves the sushi onto the first plate slot in state 1 and turns that slot
                // to 2. If no slot is in state 1, the press does nothing and the mat keeps its
                // sushi.
                if (itemFood.isError)
                {
                    this.ResetTableSushi();
                    break;
                }
                else
                {
                    if (itemFood.isRunAnimation)
                        break;
                    // State 5 serves sushi-2 with order id 2, and state 4 below serves sushi-1
                    // with order id 1. Serving calls ResetTableSushi, which sets the state to 0,
                    // so after state 5 is served the state 4 check below cannot also fire.
                    if (itemFood.state == 5)
                    {
                        if (itemFood.isDone)
                        {
                            for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
                            {
                                if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 1)
                                {

                                    this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 2;
                                    DragOderFood4 component2 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                                    component2.sushi.GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("sushi-2", 1);
                                    component2.sushi.SetActive(true);
                                    component2.idFood = 2;
                                    this.ResetTableSushi();
                                    SoundManager.instance.Sound_TapFood();

                                    LeanTween.scale(Manage.Bugger[j].gameObject, new Vector3(1.2f, 1.1f, 1f), 0.2f).setOnComplete(() => {
                                        LeanTween.scale(Manage.Bugger[j].gameObject, Vector3.one, 0.2f);
                                    });

                                    if(TutorialRes4.isTutorial)
                                    {
                                        TutorialRes4.instance.SetStep(8);
                                    }

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // RunAnimate raises isRunAnimation after 0.3 s and blocks further
                            // presses. RunAnimationSushi ends the roll after 1 s by setting isDone
                            // and clearing isRunAnimation.
                            StartCoroutine(RunAnimate());
                            StartCoroutine(RunAnimationSushi());
                        }
                    }

                    if (itemFood.state == 4)
                    {
                        if (itemFood.isDone)
                        {
                            for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
                            {
                                if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 1)
                                {
                                    this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 2;
                                    DragOderFood4 component3 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                                    component3.sushi.GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("sushi-1", 1);
                                    component3.sushi.SetActive(true);
                                    component3.idFood = 1;
                                    this.ResetTableSushi();
                                    SoundManager.instance.Sound_TapFood();


                                    LeanTween.scale(Manage.ListDish_Bugger[j].gameObject, new Vector3(1.2f, 1.1f, 1f), 0.2f).setOnComplete(() => {
                                        LeanTween.scale(Manage.ListDish_Bugger[j].gameObject, Vector3.one, 0.2f);
                                    });

                                    if(TutorialRes4.isTutorial)
                                    {
                                        TutorialRes4.instance.SetStep(8);
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            StartCoroutine(RunAnimate());
                            StartCoroutine(RunAnimationSushi());
                        }
                    }
                    break;
                }
            case DragButton4.Function.Wasabi:
                // Wasabi goes to the first slot it can change. On sushi, 2→3 and 4→5 add 8 to the
                // order id; on a plate with no sushi, 1→6 and 7→8 set the id to 100. Example:
                // sushi-1 (id 1) plus wasabi gives 9, and adding ginger then gives 25. Slots in
                // any other state are skipped.
                for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
                {
                    if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 2)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 3;
                        DragOderFood4 component5 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component5.wasabi.SetActive(true);
                        component5.idFood += 8;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 4)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 5;
                        DragOderFood4 component6 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component6.wasabi.SetActive(true);
                        component6.idFood += 8;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 1)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 6;
                        DragOderFood4 component7 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component7.wasabi.SetActive(true);
                        component7.idFood = 100;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 7)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 8;
                        DragOderFood4 component8 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component8.wasabi.SetActive(true);
                        component8.idFood = 100;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                }
                GameManage.instance.CheckTaskDisk();
                break;
            case DragButton4.Function.Ginger:
                // Same pattern as Wasabi but adding 16: on sushi, 2→4 and 3→5; on a plate with no
                // sushi, 1→7 and 6→8 set the id to 100. Wasabi and ginger in either order take
                // sushi to state 5 with its id raised by 24.
                for (int j = 0; j < GameSetting.Dish_Bugger_Num; j++)
                {
                    if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 2)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 4;
                        DragOderFood4 component9 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component9.ginger.SetActive(true);
                        component9.idFood += 16;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 3)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 5;
                        DragOderFood4 component10 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component10.ginger.SetActive(true);
                        component10.idFood += 16;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 1)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 7;
                        DragOderFood4 component11 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component11.ginger.SetActive(true);
                        component11.idFood = 100;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                    else if (this.Manage.SetState_ListDish_Bugger["Bugger" + j] == 6)
                    {
                        this.Manage.SetState_ListDish_Bugger["Bugger" + j] = 8;
                        DragOderFood4 component12 = Manage.ListDish_Bugger[j].GetComponent<DragOderFood4>();
                        component12.ginger.SetActive(true);
                        component12.idFood = 100;
                        SoundManager.instance.Sound_Dish();
                        break;
                    }
                }
                GameManage.instance.CheckTaskDisk();
                break;
            case DragButton4.Function.PanSoup:
                // Starts the soup machine only while it is idle (state 0); in any other state the
                // press does nothing. The clock gets TimeSoup, or half of it under fast cooking,
                // so 20 becomes 10.
                if (this.Manage.StateMachine["Machine"] == 0)
                {
                    this.Manage.StateMachine["Machine"] = 1;
                    this.skeletonAnim.SetActive(true);
                    this.Manage.ClockMachine.SetActive(true);
                    this.Manage.ClockMachine.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeSoup;
                    if (GameConstan.fastCooking)
                    {
                        this.Manage.ClockMachine.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeSoup / 2;
                    }
                }
                break;
            case DragButton4.Function.PanSushi:
                
                // Pan state 0 means empty, and a press starts cooking with TimeRice on
                // Clock_Round[0], halved under fast cooking. In any other state the press is
                // handled by the RiceCompletel and burn flags, which are set outside this method;
                // while neither flag is set, presses are ignored.
                if (this.Manage.SetState_Round_Pan["Meat0"] == 0)
                {
                    this.Manage.SetState_Round_Pan["Meat0"] = 1;
                         // The object named "hand" starts the pan without showing a cooking
                         // animation.
                         if (base.transform.name != "hand")
                    {
                        skeletonAnim.SetActive(true);
                    }
                    this.Manage.Clock_Round[0].SetActive(true);

                    // The clock starts at zero scale, so the tween grows it to full size over 0.2
                    // s.
                    Manage.Clock_Round[0].transform.localScale = Vector3.zero;
                    LeanTween.scale(Manage.Clock_Round[0], Vector3.one, 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(()=> {

                    });

                    this.Manage.Clock_Round[0].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeRice;
                    if (GameConstan.fastCooking)
                    {
                        this.Manage.Clock_Round[0].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeRice / 2;
                    }
                    SoundManager.instance.Sound_TapFood();
                    if(TutorialRes4.isTutorial)
                    {
                        TutorialRes4.instance.SetStep(2);
                    }
                }
                else
                {
                    if (this.RiceCompletel)
                    {
                        // If every rice slot for the current level is already shown, the rice has
                        // nowhere to go: only a sound plays, and the pan keeps its rice. Example:
                        // at level 2 with riceCook[0] shown and [1] hidden, none of these checks
                        // return, and both slots are shown below.
                        if (GameSetting.PanSushiUp == 1 && ItemFood.intance.riceCook[0].active)
                        {
                            SoundManager.instance.Sound_TapFood();
                            return;
                        }
                        if (GameSetting.PanSushiUp == 2 && ItemFood.intance.riceCook[0].active && ItemFood.intance.riceCook[1].active)
                        {
                            SoundManager.instance.Sound_TapFood();
                            return;
                        }
                        if (GameSetting.PanSushiUp == 3 && ItemFood.intance.riceCook[0].active && ItemFood.intance.riceCook[1].active && ItemFood.intance.riceCook[2].active)
                        {
                            SoundManager.instance.Sound_TapFood();
                            return;
                        }
                        // Levels other than 1 and 2 show three slots, so riceCook must hold at
                        // least three entries for level 3.
                        if (GameSetting.PanSushiUp == 1)
                        {
                            ItemFood.intance.riceCook[0].SetActive(true);
                        }
                        else if (GameSetting.PanSushiUp == 2)
                        {
                            ItemFood.intance.riceCook[0].SetActive(true);
                            ItemFood.intance.riceCook[1].SetActive(true);
                        }
                        else
                        {
                            ItemFood.intance.riceCook[0].SetActive(true);
                            ItemFood.intance.riceCook[1].SetActive(true);
                            ItemFood.intance.riceCook[2].SetActive(true);
                        }
                        if(TutorialRes4.isTutorial)
                        {

                            TutorialRes4.instance.SetStep(3);

                            // In the tutorial the flag and smoke of Round_Pan[0] are cleared
                            // instead of this object's. Both paths need a cookingSmoke(Clone)
                            // child to exist, because Transform.Find returns null when the child
                            // is missing, and reading .gameObject would then throw.
                            Manage.Round_Pan[0].GetComponent<DragButton4>().RiceCompletel = false;
                            GameObject.Destroy(this.Manage.Round_Pan[0].transform.Find("cookingSmoke(Clone)").gameObject);
                        }
                        else
                        {
                             this.RiceCompletel = false;
                            GameObject.Destroy(base.transform.Find("cookingSmoke(Clone)").gameObject);                            
                        }
                        
                        // Hiding the clock and setting Meat0 back to 0 lets the next press start a
                        // new batch.
                        this.Manage.Clock_Round[0].SetActive(false);
                        this.Manage.SetState_Round_Pan["Meat0"] = 0;
                        SoundManager.instance.Sound_TapFood();
                    }
                    else if (this.burn)
                    {
                        // Burnt rice counts as trash: hasBin is set, the trash counter is
                        // incremented, and when GameSetting.LevelNoTrash() is true,
                        // TopBar.instance.CallGameLost() is called.
                        StartCoroutine(Manage.RecycleBinSpine());
                        SoundManager.instance.SoundRecycleBin();
                        this.Manage.SetState_Round_Pan["Meat0"] = 0;
                        // The pan sprite goes back to panSushi for the current upgrade level.
                        base.gameObject.GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("panSushi", GameSetting.PanSushiUp);
                        GameSetting.hasBurn = false;
                        this.burn = false;
                        GameSetting.hasBin = true;
                        if (GameSetting.LevelNoTrash())
                        {
                            TopBar.instance.CallGameLost();
                        }
                        SupportTracking.item_trash++;
                        // Needs a burnSmoke(Clone) child under this object, for the same reason as
                        // the cooking smoke above.
                        GameObject.Destroy(base.transform.Find("burnSmoke(Clone)").gameObject);
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Returns the mat to empty: state 0, error and flags cleared, animator controller removed,
    /// plain mat sprite. StopAllCoroutines runs first so that a roll still pending on this
    /// component cannot set isDone after the reset. Coroutines started by other DragButton4
    /// instances keep running.
    /// </summary>
    private void ResetTableSushi()
    {
        this.StopAllCoroutines();
        itemFood.state = 0;
        itemFood.error.SetActive(false);
        itemFood.isError = false;
        itemFood.isDone = false;
        itemFood.isRunAnimation = false;
        itemFood.animate.runtimeAnimatorController = null;
        itemFood.image.sprite = FoodManage4.instance.GetSPriteAtlas("mat", 0);
    }


    /// <summary>
    /// Plays the roll clip chosen from the state with the trigger "sushi" + (state − 3), so state 4
    /// fires sushi1 and state 5 fires sushi2. After one second it switches the animator off,
    /// restores the mat's scale to one, and marks the roll done, so the next TableSushi press
    /// serves it.
    /// </summary>
    private IEnumerator RunAnimationSushi()
    {

        // The controller is attached only for the roll; ResetTableSushi detaches it again.
        itemFood.animate.runtimeAnimatorController = itemFood.controllerAnim;
        itemFood.animate.enabled = true;
        itemFood.animate.SetTrigger("sushi" + (itemFood.state - 3).ToString());
        yield return new WaitForSeconds(1f);
        itemFood.animate.enabled = false;
        itemFood.transform.localScale = Vector3.one;
        itemFood.isDone = true;
        itemFood.isRunAnimation = false;

        if(TutorialRes4.isTutorial)
        {
            TutorialRes4.instance.SetStep(7);
        }
    }


    /// <summary>
    /// Sets isRunAnimation 0.3 s after the roll starts; RunAnimationSushi clears it again at 1 s.
    /// </summary>
    private IEnumerator RunAnimate()
    {
        yield return new WaitForSeconds(0.3f);
        itemFood.isRunAnimation = true;
    }

    /// <summary>
    /// Acts only for the Tea button and sets the tea clocks for the machine's level. Level 1 shows
    /// Soda and ClockCoke, level 2 the two ClockCokeUp1 clocks, level 3 the three ClockCokeUp2
    /// clocks. Each clock gets TimeTea, halved under fast cooking, and any other level sets
    /// nothing. OnEnable calls this, so re-enabling the button assigns the times again.
    /// </summary>
    private void CokeUpgrade()
    {
        if (this.FoodID == DragButton4.Function.Tea)
        {
            switch (GameSetting.TeaMachineUp)
            {
                case 1:
                    this.Manage.Soda.SetActive(true);
                    this.Manage.ClockCoke.SetActive(true);
                    this.Manage.ClockCoke.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea;
                    if (GameConstan.fastCooking)
                    {
                        this.Manage.ClockCoke.GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea / 2f;
                    }
                    break;
                case 2:
                    // ClockCokeUp1 must hold at least two clocks, and ClockCokeUp2 at least three
                    // for level 3.
                    for (int i = 0; i < 2; i++)
                    {
                        this.Manage.ClockCokeUp1[i].SetActive(true);
                        this.Manage.ClockCokeUp1[i].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea;
                        if (GameConstan.fastCooking)
                        {
                            this.Manage.ClockCokeUp1[i].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea / 2f;
                        }
                    }
                    break;
                case 3:
                    for (int i = 0; i < 3; i++)
                    {
                        this.Manage.ClockCokeUp2[i].SetActive(true);
                        this.Manage.ClockCokeUp2[i].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea;
                        if (GameConstan.fastCooking)
                        {
                            this.Manage.ClockCokeUp2[i].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeTea / 2f;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Shows a "-3" bonus popup at the recycle bin and, when the player has coins, adds 3 to
    /// GameSetting.numCoinBin. The popup is loaded from Resources/Prefab/Bonus and then reparented.
    /// Assigning transform.parent keeps the world position, which is why local scale and position
    /// are reset afterwards so the popup sits on the bin.
    /// </summary>
    private void SubCoinRecycleBin()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.Manage.RecycleBin.transform;
        gameObject.transform.localScale = UnityEngine.Vector3.one;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.GetComponent<BonusController>().textCoin.text = "-" + 3;
        gameObject.SetActive(true);
        // For isFinish values 1, 2, 5 to 9 and 11, the top bar's coin progress is refreshed; other
        // values skip it.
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


        // numCoinBin grows only while Current_Coins is above zero; the popup appears either way.
        if (GameSetting.Current_Coins > 0)
        {
            GameSetting.numCoinBin += 3;
        }
    }

    /// <summary>
    /// Returns the named sprite from the atlas for an upgrade level: 1 uses spriteAtlasSushi[0], 2
    /// uses [1], and any other value, including 0 or 4, uses [2]. The sprite lookups elsewhere in
    /// this class go through FoodManage4.instance instead.
    /// </summary>
    public UnityEngine.Sprite GetSPriteAtlas(string name, int indexUpgrade)
    {
        if(indexUpgrade == 1)
        {
            return spriteAtlasSushi[0].GetSprite(name);
        }
        else if(indexUpgrade == 2)
        {
            return spriteAtlasSushi[1].GetSprite(name);
        }
        return spriteAtlasSushi[2].GetSprite(name);
    }
}
