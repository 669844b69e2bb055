/*
 * Tests the kitchen upgrade screens by building each scene by hand. The constructor runs a SQL
 * script into a SQLite file and stores its path in PlayerPrefs, then SceneObjects creates the
 * sound manager, canvas, top bar, the inactive "Upgrade" root and the shared not-enough popup.
 * Each test seeds coins, gems and saved ranks in PlayerPrefs, builds tiles with Tile, and then
 * calls Open. Open adds the screen components in order, lets the caller attach the tiles,
 * activates the root and runs one frame. Tests then drive clicks and Engine time, and check
 * currencies, saved values and tile visuals.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The kitchen upgrade screens (scenes 4–20): tiles, their popups, the gem exchange, the buttons, the tutorial.</summary>
public class UpgradeTests : GameTest
{
    /// <summary>
    /// Holds UIUpgrade, UIUpgradeHandle and UpgradeManage, and is the parent of every tile. It
    /// stays inactive until Open has wired all of them.
    /// </summary>
    GameObject root;
    /// <summary>
    /// A single popup shared by every tile (through Tile) and by the handle (through Open), so a
    /// test can press its btnUpgrade whichever tile raised it.
    /// </summary>
    UIPopupNotEnough notEnough;

    public UpgradeTests()
    {
        // These statics outlive a test instance, so each test resets them. gemChoose starts false
        // so the gem-shortage tests can see it switch on. The rate is fixed at 50 so the gem
        // amount a conversion asks for is the same every run.
        TutorialUpgrade.isTutorial = TutorialUpgrade.hasTutorialLost = GameConstan.gemChoose = false;
        GameConstan.exchangeRate = 50;
        var path = Path.Combine(Application.persistentDataPath, GameConstan.dataName);
        // Pooling=False makes disposing the connection release the file instead of leaving it held
        // by a connection pool.
        using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + path + ";Pooling=False"))
        {
            conn.Open();
            var cmd = conn.CreateCommand();
            // The whole script runs as one command, so the schema and rows it holds are all
            // written before the path is published below.
            cmd.CommandText = File.ReadAllText(Path.Combine(UploadAndDownload.StorageRoot, "Android/KBAndroid.db.sql"));
            cmd.ExecuteNonQuery();
        }
        PlayerPrefs.SetString("PATH_DATABASE1_1_7", path);
        // The same scene setup runs again after a Restart and as the scene-14 builder in the
        // map-entry test.
        SceneObjects();
    }

    /// <summary>What an upgrade scene holds besides its screen.</summary>
    void SceneObjects()
    {
        var sound = new GameObject("SoundManager");
        // Wire returns the component it wires, so the AudioSource can be assigned in the same
        // expression.
        SceneBuilder.Wire(sound.AddComponent<SoundManager>()).audio = sound.AddComponent<AudioSource>();
        new GameObject("Canvas");
        // The static instance is set directly because the top bar object stays inactive and never
        // runs its own start-up.
        TopBarMap.instance = SceneBuilder.Wire(Inactive("TopBarMap").AddComponent<TopBarMap>());
        TopBarMap.instance.txtCoins.text = TopBarMap.instance.txtGems.text = "0";
        root = Inactive("Upgrade");
        // The popup is created inactive; tests that run short of coins check that the upgrade code
        // activated it.
        notEnough = Popup<UIPopupNotEnough>();
    }

    /// <summary>
    /// Objects start disabled so components added to them do not start until the test or the code
    /// under test activates them.
    /// </summary>
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Every popup is created hidden and wired, so tests can read its activeSelf to see whether the
    /// code showed it.
    /// </summary>
    static T Popup<T>() where T : Component => SceneBuilder.Wire(Inactive(typeof(T).Name).AddComponent<T>());

    /// <summary>
    /// Both currencies go straight into PlayerPrefs. Tests read them back through
    /// GameConstan.GetCoin and GetGem, so a paid upgrade shows up as the difference.
    /// </summary>
    static void Wallet(int coins, int gems)
    {
        PlayerPrefs.SetInt("PlayerCoins", coins);
        PlayerPrefs.SetInt("PlayerGems1", gems);
    }

    /// <summary>A tile of the screen: its level slots (five, the last for the top level) and its popup.</summary>
    T Tile<T>(int id, Component popup, object type = null) where T : Component
    {
        // The type name plus the id gives each tile its own object name under root.
        var go = new GameObject(typeof(T).Name + id);
        go.transform.SetParent(root.transform, false);
        // The tile's own Image is the one Frame reads, where the screen puts sprEnable, sprDisable
        // or sprRecoment.
        go.AddComponent<Image>();
        var tile = go.AddComponent<T>();
        // Walks the tile's fields and each base class's fields, and fills each one by its type or
        // name. The first matching branch wins.
        foreach (var f in Fields(typeof(T)))
        {
            // Each GameObject[] or Image[] field gets five child slots named after the field plus
            // 0 to 4. For example, a field Vanilla gets children Vanilla0 to Vanilla4, which Slot
            // finds by name.
            if (f.FieldType == typeof(GameObject[]) || f.FieldType == typeof(Image[]))
            {
                var slots = Enumerable.Range(0, 5).Select(i => new GameObject(f.Name + i).AddComponent<Image>()).ToArray();
                foreach (var s in slots) s.transform.SetParent(go.transform, false);
                // An Image[] field receives the images, and a GameObject[] field receives their
                // GameObjects, so both kinds point at the same five children.
                f.SetValue(tile, f.FieldType == typeof(Image[]) ? slots : (object)slots.Select(s => s.gameObject).ToArray());
            }
            else if (f.FieldType == typeof(UIPopupNotEnough)) f.SetValue(tile, notEnough);
            else if (f.Name == "popupInfo") f.SetValue(tile, popup.gameObject);
            else if (f.Name == "idProduct") f.SetValue(tile, id);
            else if (type != null && f.FieldType == type.GetType()) f.SetValue(tile, type);
        }
        // Wiring happens only after the fields are set, so it sees the slots, popup and id.
        SceneBuilder.Wire(tile);
        // If the tile type has public GameObject fields named iconBest or recoment, they start
        // hidden, so the assertions see only what the screen turns on. The null-conditional skips
        // types that lack either field.
        foreach (var marker in new[] { "iconBest", "recoment" }) (typeof(T).GetField(marker)?.GetValue(tile) as GameObject)?.SetActive(false);
        return tile;
    }

    /// <summary>A tile's fields, its base classes' private ones too.</summary>
    static System.Collections.Generic.IEnumerable<FieldInfo> Fields(Type t) => t == typeof(MonoBehaviour) ? Enumerable.Empty<FieldInfo>()
        : t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Concat(Fields(t.BaseType));

    /// <summary>
    /// Slot index i is rank i+1; for example, rank 2 turns on slot 1. A missing child makes Find
    /// return null, so the lookup fails.
    /// </summary>
    static GameObject Slot(Component tile, string slots, int i) => tile.transform.Find(slots + i).gameObject;

    static Sprite Frame(Component tile) => tile.GetComponent<Image>().sprite;

    /// <summary>
    /// The screen at the player's level, with its tiles, after its first frame; the level's restaurant
    /// loaded first, as the map's level popup does (LevelScreen.SetData), unless the game already
    /// loaded it on the way (loaded).
    /// </summary>
    UpgradeManage Open(int level, Action<UpgradeManage> tiles, string table = "UpgradeBurger", bool loaded = false)
    {
        // Unity's bool conversion is false for a destroyed object, so after a Restart or a scene
        // load a new root is made.
        if (!root) root = Inactive("Upgrade");
        // The level is written both to PlayerPrefs and to GameSetting, and the restaurant data for
        // that level is then loaded from it.
        PlayerPrefs.SetInt("Levels", level);
        GameSetting.Num_Levels = level;
        if (!loaded) LevelScreen.SetData();
        // UIUpgrade is wired first; tests read its sprites through UIUpgrade.instance.
        SceneBuilder.Wire(root.AddComponent<UIUpgrade>());
        var handle = root.AddComponent<UIUpgradeHandle>();
        handle.upgradeControl = Popup<SetInforUpgradeControl>();
        handle.uiPopupNotEnough = notEnough;
        // The table name decides which upgrade table the handle works from, for example
        // "UpgradePizza" in the recommendation theory.
        handle.TableUpgrade = table;
        SceneBuilder.Wire(handle);
        var screen = root.AddComponent<UpgradeManage>();
        screen.PopupInfo = Popup<PopupInfoUpgrade>().gameObject;
        // The caller's tiles go into the screen's arrays before Wire, so wiring and the first
        // frame see them.
        tiles(screen);
        SceneBuilder.Wire(screen);
        root.SetActive(true);
        // Activating the root and then stepping one frame runs the screen's start-up. The
        // recommendation highlight comes later and needs about 0.5 s more of Engine time.
        Engine.Step();
        return screen;
    }

    [Fact]
    public void OpeningAScreenStylesEachTileAndHighlightsTheRecommendedOneAfterHalfASecond()
    {
        Wallet(1000, 0);
        // Vanilla starts at rank 2, so slot 1 is on and slot 0 is off, and the tile shows the
        // rank-2 price of 1000.
        PlayerPrefs.SetInt("DonutVanillaUp", 2);
        var popup = Popup<SetInfoProduct2>();
        var vanilla = Tile<DragProductUpgrade2>(3, popup, Product_Type2.Vanilla);
        var chocolate = Tile<DragProductUpgrade2>(4, popup, Product_Type2.Chocolate);
        var sugar = Tile<DragProductUpgrade2>(5, popup, Product_Type2.Sugar);
        var jelly = Tile<DragProductUpgrade2>(10, popup, Product_Type2.Jelly);
        var screen = Open(80, m => m.productUpgrade2 = new[] { vanilla, chocolate, sugar, jelly });
        var ui = UIUpgrade.instance;

        Assert.True(Slot(vanilla, "Vanilla", 1).activeSelf);
        Assert.False(Slot(vanilla, "Vanilla", 0).activeSelf);
        Assert.Equal("1000", vanilla.txtPrice.text);
        Assert.Same(ui.sprEnable, Frame(vanilla));
        Assert.False(chocolate.unlock);
        Assert.Same(ui.sprDisable, Frame(chocolate));
        Assert.True(sugar.unlock);
        Assert.Same(ui.sprDisable, Frame(sugar));
        Assert.False(jelly.recoment.activeSelf);
        Assert.True(screen.btnDecorate.activeSelf);

        // The recommended tile is chosen only after half a second. Jelly (id 10) gets the
        // highlight and the recommend frame, not the affordable vanilla tile.
        Engine.Run(0.5f);
        Assert.True(jelly.recoment.activeSelf);
        Assert.Same(ui.sprRecoment, Frame(jelly));
        Assert.False(vanilla.recoment.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DonutPanUpgradePaysSavesLevelAndCookTimeRefreshesTheTileAndStopsAtTheCap()
    {
        Wallet(1500, 5);
        PlayerPrefs.SetInt("DonutPanDonut", 2);
        var popup = Popup<SetInfoProduct2>();
        var pan = Tile<DragProductUpgrade2>(1, popup, Product_Type2.PanDonut);
        Open(80, m => m.productUpgrade2 = new[] { pan });

        // Clicking the tile shows its info in the shared SetInfoProduct2 popup, and popup.Upgrade
        // then pays for it.
        pan.ClickButton();
        Assert.Equal("6", pan.txt3.text);
        popup.Upgrade();
        // The wallet goes from 1500 coins and 5 gems to 300 and 3, so the rank-2 to rank-3 pan
        // costs 1200 coins plus 2 gems.
        Assert.Equal(300, GameConstan.GetCoin());
        Assert.Equal(3, GameConstan.GetGem());
        Assert.Equal(3, DonutData.GetValues("PanDonut"));
        Assert.Equal(5, DonutData.GetTime("TimeDonut"));
        // Slot 4 is the top-level slot, so rank 3 is the pan's cap. The second Upgrade below
        // changes neither coins nor rank.
        Assert.True(Slot(pan, "Pan_DonutLv", 4).activeSelf);

        // The upgrade effect is on after one second and has gone, along with its FxUpgradeItem
        // clone, after two.
        Engine.Run(1);
        Assert.True(UpgradeManage.isEffectUpgrade);
        Assert.NotNull(pan.transform.Find("FxUpgradeItem(Clone)"));
        Engine.Run(1);
        Assert.False(UpgradeManage.isEffectUpgrade);
        Assert.Null(pan.transform.Find("FxUpgradeItem(Clone)"));

        popup.Upgrade();
        Assert.Equal(300, GameConstan.GetCoin());
        Assert.Equal(3, DonutData.GetValues("PanDonut"));
    }

    [Fact]
    public void CakeCreamMachineUpgradeSavesTheNextCookTimeNotTheLevel()
    {
        Wallet(2000, 3);
        PlayerPrefs.SetInt("CakeShopCreamMachineUp", 2);
        var popup = Popup<SetInforProduct8>();
        var machine = Tile<DragProductUpgrade8>(5, popup, Product_Type8.CreamMachine);
        Open(30, m => m.productUpgrade8 = new[] { machine });

        machine.ClickButton();
        popup.Upgrade();
        // Going from 2000 coins and 3 gems to 500 and 0 means the rank-3 machine costs 1500 coins
        // plus 3 gems. The cook time 4 is stored both in the static field and in the save.
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(3, CakeShopData.GetValues("CreamMachineUp"));
        Assert.Equal(4, CakeShopData.TimeCream);
        Assert.Equal(4, CakeShopData.GetTime("TimeCream"));
    }

    [Fact]
    public void IceCreamBeerMachineUpgradeSavesTheNextCookTimeNotTheLevel()
    {
        Wallet(1000, 0);
        var popup = Popup<SetInforProduct9>();
        var machine = Tile<DragProductUpgrade9>(13, popup, Product_Type9.BeerMachine);
        Open(225, m => m.productUpgrade9 = new[] { machine });

        machine.ClickButton();
        popup.Upgrade();
        // A new player's beer machine costs 900 coins. Its new cook time of 7 lands in the static
        // field and in the "CreamTimeBeer" key.
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.Equal(2, CreamData.GetValues("BeerMachineUp"));
        Assert.Equal(7, CreamData.TimeBeer);
        Assert.Equal(7, PlayerPrefs.GetInt("CreamTimeBeer"));
    }

    [Fact]
    public void MexicanSodaMachineUpgradeSavesTheLevelAndTheNextCookTimeThatPlayUsesAfterARestart()
    {
        Wallet(900, 1);
        var popup = Popup<SetInfoProduct1>();
        var machine = Tile<DragProductUpgrade1>(14, popup, Product_Type1.SodaMachine);
        Open(50, m => m.productUpgrade1 = new[] { machine });

        machine.ClickButton();
        popup.Upgrade();
        // This costs 800 coins plus 1 gem, and the tile then shows the next rank's price of 1600.
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(2, MexicanData.GetValues("SodaMachineUp"));
        Assert.Equal(5, MexicanData.TimeSoda);
        Assert.Equal("1600", machine.txtPrice.text);

        // After the Restart, building a level-50 Mexican kitchen still yields cook time 5, so the
        // value comes back from the save, not from the static that was set before.
        Restart();
        new MexicanKitchen(KitchenScene.Level(50, 1, 1, 1), 1);
        Assert.Equal(5, MexicanData.TimeSoda);
    }

    [Fact]
    public void EachRankOfATileShowsAndChargesItsOwnPrice()
    {
        Wallet(2000, 0);
        var popup = Popup<SetInfoProduct1>();
        var meat = Tile<DragProductUpgrade1>(11, popup, Product_Type1.MeatTaco);
        Open(70, m => m.productUpgrade1 = new[] { meat });

        // Each row is the price shown before the click, the rank after it and the coins left. For
        // example, 2000 - 500 = 1500, then 1500 - 1000 = 500.
        foreach (var (rank, price, left) in new[] { (2, "500", 1500), (3, "1000", 500) })
        {
            Assert.Equal(price, meat.txtPrice.text);
            meat.ClickButton();
            popup.Upgrade();
            Assert.Equal(left, GameConstan.GetCoin());
            Assert.Equal(rank, MexicanData.GetValues("MeatTacoUp"));
            // Two seconds let the upgrade effect finish before the next click; the pan test shows
            // it ends within that time.
            Engine.Run(2);
        }
    }

    [Fact]
    public void ANewPlayersSushiTeaMachineIsAtLevelOneAndItsPaidUpgradeReachesPlayAfterARestart()
    {
        Wallet(1200, 2);
        var popup = Popup<SetInfoProduct4>();
        var machine = Tile<DragProductUpgrade4>(13, popup, Product_Type4.TeaMachine);
        Open(140, m => m.productUpgrade4 = new[] { machine });
        // With nothing saved, slot 0 is on, so the machine is at rank 1. Its coin and gem prices,
        // 1000 and 2, match the later drop from 1200/2 to 200/0.
        Assert.True(Slot(machine, "TeaMachine", 0).activeSelf);
        Assert.Equal("1000", machine.txtPriceCoin.text);
        Assert.Equal("2", machine.txtPriceGem.text);

        machine.ClickButton();
        Assert.Equal("1", machine.txt1.text);
        popup.Upgrade();
        Assert.Equal(200, GameConstan.GetCoin());
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(2, GameSetting.TeaMachineUp);
        Assert.Equal(2, PlayerPrefs.GetInt("TeaMachineUp"));
        Assert.Equal(6, GameSetting.TimeTea);
        Assert.Equal("2000", machine.txtPrice.text);

        Restart();
        var kitchen = SushiSeafoodScene.SushiKitchen().manage;
        // Both entries point at ClockCoke, so whichever entry the kitchen uses, the timer read
        // back is ClockCoke's.
        kitchen.ClockCokeUp1 = new[] { kitchen.ClockCoke, kitchen.ClockCoke };
        SushiSeafoodScene.Open(kitchen);
        Assert.Equal(6, kitchen.ClockCoke.GetComponent<TimeCooking4>()._timeNum);
    }

    [Fact]
    public void AfterARestartTheMapsUpgradeEntryOpensTheSushiScreenWithTheSavedRank()
    {
        Wallet(1200, 0);
        PlayerPrefs.SetInt("TunaUp", 2);
        Restart();
        SceneObjects();
        // Registering the builder makes the load of scene 14 recreate the sound, canvas, top bar,
        // root and popup objects there.
        Engine.SceneBuilders[14] = SceneObjects;
        GameSetting.Num_Levels = 140;
        // ScreenUpgrade at level 140 switches to scene 14, which takes effect on the next step.
        Inactive("LoadData").AddComponent<LoadData>().ScreenUpgrade();
        Engine.Step();
        Assert.Equal(14, Scene);

        var popup = Popup<SetInfoProduct4>();
        var tuna = Tile<DragProductUpgrade4>(5, popup, Product_Type4.Tuna);
        // The map path has already loaded the restaurant, so loaded: true skips
        // LevelScreen.SetData. The saved rank 2 shows as slot 1 with price 1200.
        Open(140, m => m.productUpgrade4 = new[] { tuna }, loaded: true);
        Assert.True(Slot(tuna, "Tuna", 1).activeSelf);
        Assert.Equal("1200", tuna.txtPrice.text);
        tuna.ClickButton();
        popup.Upgrade();
        Assert.Equal(3, PlayerPrefs.GetInt("TunaUp"));
    }

    [Fact]
    public void DeliOvenUpgradeShowsTheOvenCountAndSavesWhereTheKitchenReadsIt()
    {
        Wallet(1500, 0);
        var popup = Popup<SetInforProduct7>();
        var oven = Tile<DragProductUpgrade7>(1, popup, Product_Type7.SubwayPan);
        Open(110, m => m.productUpgrade7 = new[] { oven });

        oven.ClickButton();
        // The kitchen has Round_Pan_Num + 1 ovens (DragButton7).
        Assert.Equal("2", oven.txt1.text);
        // The oven count goes from 2 to 3 at a cost of 1200 coins, and the saved SubwayPan rank
        // becomes 2 with bun time 8.
        Assert.Equal("3", oven.txt2.text);
        popup.Upgrade();
        Assert.Equal(300, GameConstan.GetCoin());
        Assert.Equal(2, PlayerPrefs.GetInt("SubwayPan"));
        Assert.Equal(8, GameSetting.TimeBun7);
        Assert.True(Slot(oven, "SubwayPan", 1).activeSelf);
    }

    /// <summary>
    /// A screen of generic tiles (burger, pizza or seafood), each saved under its key, listed in the
    /// screen's tile array and in upgradeControl.
    /// </summary>
    T[] GenericScreen<T>(int level, string table, params (int id, string key)[] items) where T : DragUpgradeControl
    {
        var tiles = items.Select(item =>
        {
            // Generic tiles get no popup and take TypeUpgrade.TimeAndNumber in their TypeUpgrade
            // field. Their key decides which saved rank they read and write.
            var tile = Tile<T>(item.id, null, TypeUpgrade.TimeAndNumber);
            tile.KeyUpgrade = item.key;
            // btnPrice gets an Image because the recommendation assertions read the highlight
            // sprite from it.
            tile.btnPrice.gameObject.AddComponent<Image>();
            return tile;
        }).ToArray();
        Open(level, m =>
        {
            // The tiles go into the first public field of UpgradeManage typed T[], so each tile
            // class must have exactly one such array. The same array also fills upgradeControl.
            typeof(UpgradeManage).GetFields().First(f => f.FieldType == typeof(T[])).SetValue(m, tiles);
            m.upgradeControl = tiles;
        }, table);
        return tiles;
    }

    /// <summary>
    /// A level-10 burger screen with a single tile, id 4, saved under the given key.
    /// </summary>
    DragProductUpgrade BurgerScreen(string key) => GenericScreen<DragProductUpgrade>(10, "UpgradeBurger", (4, key))[0];

    [Fact]
    public void BurgerGenericTileReadsTheDownloadedDatabaseAndUpgradesItsKeyWhichPlayUsesAfterARestart()
    {
        Wallet(500, 0);
        var meat = BurgerScreen("MeatUp");
        var popup = UIUpgradeHandle.Instance.upgradeControl;

        meat.ClickButtonPrice();
        Assert.True(popup.gameObject.activeSelf);
        // The popup's cost and current and next values come from the database seeded in the
        // constructor. Paying 400 of 500 coins leaves 100, and the next rank is shown at 900.
        Assert.Equal(400, popup.priceCoin);
        Assert.Equal(5, popup.dbCurrent);
        Assert.Equal(7, popup.dbLevelUp);
        popup.ClickButtonUpgrade();
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.Equal(2, PlayerPrefsX.GetInt("MeatUp", 1));
        Assert.Equal("900", meat.transform.Find("txtPrice").GetComponent<Text>().text);

        Restart();
        BurgerLevelTests.Kitchen(2, 1);
        // After 0.6 s the rebuilt burger kitchen has applied MeatUp 2, so the meat price equals
        // the 7 shown as dbLevelUp.
        Engine.Run(0.6f);
        Assert.Equal(7, GameSetting.PriceMeat);
    }

    [Theory]
    [InlineData(4, "UpgradeBurger", 6, 4, 3, 7)]
    [InlineData(170, "UpgradePizza", 5, 7, 6, 8)]
    [InlineData(195, "UpgradeSeafood", 6, 5, 7, 8)]
    public void GenericScreensRecommendTheUnlockedTileWithTheLowestIndexBelowItsTopLevel(int level, string table, int locked, int top, int other, int best)
    {
        // Three tiles are at rank 2 and top is at rank 3. The locked tile is left out because it
        // is not unlocked, and top is left out at rank 3.
        foreach (var id in new[] { locked, other, best }) PlayerPrefs.SetInt("Up" + id, 2);
        PlayerPrefs.SetInt("Up" + top, 3);
        var items = new[] { locked, top, other, best }.Select(id => (id, "Up" + id)).ToArray();
        // The level picks the tile class: below 16 burger tiles, below 191 DragProductUpgrade6,
        // otherwise DragProductUpgrade5.
        var tiles = level < 16 ? GenericScreen<DragProductUpgrade>(level, table, items)
            : level < 191 ? GenericScreen<DragProductUpgrade6>(level, table, items) : GenericScreen<DragProductUpgrade5>(level, table, items);
        tiles[1].indexRecoment = 1;
        Assert.False(tiles[0].isUnlock);
        Assert.True(tiles[1].iconBest.activeSelf);

        Engine.Run(0.5f);
        // After half a second only the fourth tile, best, carries the recommend marker and sprite.
        Assert.Equal(new[] { false, false, false, true }, tiles.Select(t => t.recoment.activeSelf));
        Assert.Same(UIUpgrade.instance.sprRecoment, tiles[3].btnPrice.GetComponent<Image>().sprite);
    }

    [Fact]
    public void TooFewCoinsOffersGemsAtTheRateAndConfirmingPaysAndUpgradesOnce()
    {
        Wallet(100, 10);
        var popup = Popup<SetInfoProduct2>();
        var vanilla = Tile<DragProductUpgrade2>(3, popup, Product_Type2.Vanilla);
        var jelly = Tile<DragProductUpgrade2>(10, popup, Product_Type2.Jelly);
        Open(80, m => m.productUpgrade2 = new[] { vanilla, jelly });

        vanilla.ClickButton();
        // With 100 coins the upgrade does not go through, and the shared popup offers a conversion
        // for 8 gems.
        popup.Upgrade();
        Assert.True(notEnough.gameObject.activeSelf);
        Assert.Equal("8", notEnough.transform.Find("txtGem").GetComponent<Text>().text);
        notEnough.transform.Find("btnUpgrade").GetComponent<Button>().onClick.Invoke();
        // Confirming spends the 100 coins and 8 of the 10 gems, upgrades once, clears isBuyConvert
        // and logs the exchange event.
        Assert.Equal(0, GameConstan.GetCoin());
        Assert.Equal(2, GameConstan.GetGem());
        Assert.Equal(2, DonutData.GetValues("VanillaUp"));
        Assert.False(vanilla.isBuyConvert);
        Assert.Contains("NewEco_Exchange_Gem_To_Coin_Upgrade", Facebook.Unity.FB.LoggedEvents);

        Engine.Run(2);
        jelly.ClickButton();
        // Only 2 gems remain, so confirming converts nothing. The gem shop opens, gemChoose is
        // set, and jelly stays at rank 1.
        popup.Upgrade();
        notEnough.transform.Find("btnUpgrade").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, GameConstan.GetGem());
        Assert.Equal(1, DonutData.GetValues("JellyUp"));
        Assert.True(GameConstan.gemChoose);
        Assert.NotNull(GameObject.Find("Canvas/IAPScreen(Clone)"));
    }

    [Fact]
    public void GenericTileWithoutGemsOpensTheGemShopInsteadOfAConversion()
    {
        Wallet(300, 0);
        var meat = BurgerScreen("BaconUp");

        meat.ClickButtonPrice();
        UIUpgradeHandle.Instance.upgradeControl.ClickButtonUpgrade();
        notEnough.transform.Find("btnUpgrade").GetComponent<Button>().onClick.Invoke();
        // With no gems at all, confirming leaves coins, gems and BaconUp untouched and only sets
        // gemChoose.
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(300, GameConstan.GetCoin());
        Assert.Equal(1, PlayerPrefsX.GetInt("BaconUp", 1));
        Assert.True(GameConstan.gemChoose);
    }

    [Fact]
    public void ALockedTileShowsItsInfoPopupAndUpgradesNothing()
    {
        Wallet(5000, 50);
        var popup = Popup<SetInforProduct8>();
        var strawberry = Tile<DragProductUpgrade8>(6, popup, Product_Type8.Strawberry);
        var screen = Open(20, m => m.productUpgrade8 = new[] { strawberry });

        // Strawberry (id 6) is still locked at level 20, so the click opens the info popup titled
        // with text "item19" and not the upgrade popup. No coins move.
        strawberry.ClickButton();
        Assert.True(screen.PopupInfo.activeSelf);
        Assert.Equal(LocalizationText.GetText("item19"), screen.PopupInfo.GetComponent<PopupInfoUpgrade>().txtTitle.text);
        Assert.False(popup.gameObject.activeSelf);
        Assert.Equal(5000, GameConstan.GetCoin());
        Assert.Equal(1, CakeShopData.GetValues("StrawBerryUp"));
    }

    [Fact]
    public void ScreenButtonsOpenTheShopAndGoBackToTheMapOrToDecorate()
    {
        var screen = Open(85, m => m.productUpgrade2 = new[] { Tile<DragProductUpgrade2>(10, Popup<SetInfoProduct2>(), Product_Type2.Jelly) });
        screen.ShowShopPopup();
        // The shop is created under Canvas at scale zero.
        Assert.Equal(Vector3.zero, GameObject.Find("Canvas/IAPScreen(Clone)").transform.localScale);
        screen.BackMap();
        // Scene changes take effect on the next step. BackMap goes to scene 2 with the level popup
        // flag set.
        Engine.Step();
        Assert.Equal(2, Scene);
        Assert.True(GameSetting.CheckShowLv);

        // The scene load destroyed the old root, so Open makes a new one.
        screen = Open(85, m => m.productUpgrade2 = new[] { Tile<DragProductUpgrade2>(10, Popup<SetInfoProduct2>(), Product_Type2.Jelly) });
        screen.LoadSceneDecorate();
        Engine.Step();
        // Decorate goes to scene 9 with isDecorate set, and Round_Pan_Num is 2 there.
        Assert.Equal(9, Scene);
        Assert.True(GameSetting.isDecorate);
        Assert.Equal(2, GameSetting.Round_Pan_Num);
    }

    static TutorialUpgrade StartTutorial()
    {
        var tutorial = SceneBuilder.Wire(Inactive("TutorialUpgrade").AddComponent<TutorialUpgrade>());
        // Eleven step objects stand in for the tutorial pages; the lost tutorial starts at step 7.
        tutorial.Tutorial = Enumerable.Range(0, 11).Select(i => new GameObject("step" + i)).ToArray();
        tutorial.gameObject.SetActive(true);
        Engine.Step();
        return tutorial;
    }

    [Fact]
    public void UpgradeTutorialAndTheLostTutorialWithItsCoinsRunOnce()
    {
        GameSetting.Num_Levels = 5;
        var tutorial = StartTutorial();
        Assert.True(TutorialUpgrade.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        tutorial.SetStep(2);
        // Once the upgrade tutorial has finished, starting it again leaves isTutorial false.
        tutorial.FinishTutorial();
        StartTutorial();
        Assert.False(TutorialUpgrade.isTutorial);

        GameSetting.Num_Levels = 12;
        TutorialUpgrade.hasTutorialLost = true;
        tutorial = StartTutorial();
        // At level 12 with hasTutorialLost set, the lost tutorial starts at step 7. Finishing it
        // brings the coin balance to 500, and a second run leaves it at 500.
        Assert.Equal(7, tutorial.currentStep);
        tutorial.FinishTutorialLost();
        Assert.Equal(500, GameConstan.GetCoin());
        StartTutorial();
        Assert.False(TutorialUpgrade.isTutorial);
        Assert.Equal(500, GameConstan.GetCoin());
    }
}
