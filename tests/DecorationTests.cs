/*
 * Tests decorate mode in each of the nine restaurant rooms by building a room's decorate scene in
 * code and driving it with taps and popup calls. Build picks the room's manager type and its
 * Decorate and ClickDecorate component types by name from the game assembly. It wires one spot
 * with a tap button, a hidden build timer, the purchase popup, the skip-the-wait popup and the
 * decorate HUD, and hands them back as a Room. A purchase writes a "Decorate<room><spot><n>"
 * ownership key and a "Dem<n><spot><n>" build deadline, and a finished build writes the
 * "Decorate<room>Use<spot>" key and the bonus percentages. Each test installs the databases and
 * sets the wallet, prefs and GameSetting flags before calling Build, so the scene starts from that
 * state.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Decorate mode of the play scenes: a spot, its popup, the build timer and the bonus.</summary>
public class DecorationTests : GameTest
{
    /// <summary>The rooms in the order of their timer keys (Dem1 burger … Dem9 ice cream) and the manager each scene holds.</summary>
    static readonly string[] Rooms = { "Burger:FoodManage", "Cake:FoodManager8", "Sushi:FoodManage4", "Mexican:FoodManage1", "Donut:FoodManage2", "Subway:FoodManager7", "Pizza:FoodManager6", "Seafood:FoodManager5", "Cream:FoodManager9" };

    /// <summary>
    /// Handles on the pieces of one built room that the tests press or inspect; popup is dynamic
    /// because its component type changes per room (Decorate plus the room name).
    /// </summary>
    class Room
    {
        /// <summary>
        /// spot is the decorated object whose Image shows the equipped variant; button is its tap
        /// target and carries the room's ClickDecorate component.
        /// </summary>
        public GameObject spot, button;
        public dynamic popup;
        /// <summary>
        /// buyTime is the skip-the-wait popup, time is the build timer under the spot, and ui is
        /// the decorate HUD with the level and bonus texts.
        /// </summary>
        public BuyTimeDecorate buyTime;
        public CountTimeDecorate time;
        public UIDecorateControl ui;
    }

    /// <summary>
    /// Parents with worldPositionStays false, so the child keeps its local position, rotation and
    /// scale under the new parent.
    /// </summary>
    static GameObject Child(Transform parent, string name, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Makes count children named name0, name1 and so on, and returns one T per child. When holder
    /// is given, child i goes under holder(i) and parent is unused; Build uses this to put coin i
    /// and gem i inside block i, and each price text inside its coin or gem group.
    /// </summary>
    static T[] Children<T>(Transform parent, string name, int count, Func<int, Transform> holder = null) where T : Component
    {
        var list = new T[count];
        for (int i = 0; i < count; i++)
        {
            var go = Child(holder != null ? holder(i) : parent, name + i);
            list[i] = go as T ?? go.AddComponent<T>();
        }
        return list;
    }

    /// <summary>
    /// Adds to the stored wallet through AddCoin and AddGem rather than setting it.
    /// </summary>
    static void Wallet(int coins, int gems)
    {
        GameConstan.AddCoin(coins);
        GameConstan.AddGem(gems);
    }

    /// <summary>A room scene with one spot (child 0 the tap target, child 1 its build timer), its popups and the decorate HUD.</summary>
    static Room Build(int n, Decorate_Type type = Decorate_Type.Table)
    {
        // "Burger:FoodManage" splits into the room name, used in the component type names and
        // prefs keys, and the manager's type name; n is 1-based, from 1 to 9.
        var parts = Rooms[n - 1].Split(':');
        var asm = typeof(GameSetting).Assembly;
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        SceneBuilder.Wire(sound).audio = sound.gameObject.AddComponent<AudioSource>();
        var canvas = new GameObject("Canvas").transform;
        // The manager object is created inactive, and its component is stored in whichever static
        // field the type declares, instance or intance, so the static points at this scene's
        // manager.
        var manager = new GameObject(parts[1]);
        manager.SetActive(false);
        var m = manager.AddComponent(asm.GetType(parts[1]));
        (m.GetType().GetField("instance") ?? m.GetType().GetField("intance")).SetValue(null, m);

        var r = new Room();
        r.ui = SceneBuilder.Wire(new GameObject("UIDecorate").AddComponent<UIDecorateControl>());
        SceneBuilder.Wire(r.ui.openDecorateDone);
        // The spot hangs off the canvas with an Image, its child button with an icon is the tap
        // target, and the timer child "time" starts inactive with its gift box hidden.
        r.spot = Child(canvas, "spot", typeof(Image));
        r.button = Child(r.spot.transform, "button", typeof(Image));
        Child(r.button.transform, "icon", typeof(Image));
        var timer = Child(r.spot.transform, "time");
        timer.SetActive(false);
        r.time = SceneBuilder.Wire(timer.AddComponent<CountTimeDecorate>());
        // The timer gets the same spot type that the popup and click components receive below.
        r.time._type_decorate = type;
        r.time.imgBox.gameObject.SetActive(false);

        // The popup is built inactive around the room's Decorate component: three blocks, each
        // holding a coin group and a gem group with a price Text; groupCoin[i], groupGem[i],
        // txtPriceCoin[i] and txtPriceGem[i] all sit in block i.
        var popup = Child(canvas, "popup");
        popup.SetActive(false);
        var p = popup.AddComponent(asm.GetType("Decorate" + parts[0]));
        var blocks = Children<Transform>(popup.transform, "block", 3);
        var coin = Children<Transform>(null, "coin", 3, i => blocks[i]);
        var gem = Children<Transform>(null, "gem", 3, i => blocks[i]);
        SceneBuilder.Set(p, "groupCoin", Array.ConvertAll(coin, t => t.gameObject));
        SceneBuilder.Set(p, "groupGem", Array.ConvertAll(gem, t => t.gameObject));
        SceneBuilder.Set(p, "txtPriceCoin", Children<Text>(null, "price", 3, i => coin[i]));
        SceneBuilder.Set(p, "txtPriceGem", Children<Text>(null, "price", 3, i => gem[i]));
        SceneBuilder.Set(p, "ListImageItem", Children<Image>(popup.transform, "item", 3));
        // There are four checks for three item images because check 0 ticks the default and check
        // k ticks variant k, as the equip test shows.
        SceneBuilder.Set(p, "check", Array.ConvertAll(Children<Transform>(popup.transform, "check", 4), t => t.gameObject));
        // The spot goes into the popup field at the enum's numeric value in this list, so the list
        // has to follow the order of Decorate_Type.
        SceneBuilder.Set(p, new[] { "_leftCounter", "_rightCounter", "_table", "_flower", "_machine" }[(int)type], r.spot);
        SceneBuilder.Wire(p);
        // PopupConvert, the coin-plus-gems convert popup the Decorate component holds, is wired
        // separately from its owner.
        SceneBuilder.Wire((Component)((dynamic)p).PopupConvert);
        r.popup = p;

        // The skip-the-wait popup is built inactive and shared with the click component through
        // _buyTimeDecorate.
        var buyTime = Child(canvas, "BuyTime");
        buyTime.SetActive(false);
        r.buyTime = SceneBuilder.Wire(buyTime.AddComponent<BuyTimeDecorate>());

        // The click component links the spot type, the purchase popup, the timer and the skip
        // popup. The tests expect a press to open the purchase popup when no build runs and the
        // skip popup while one does.
        var click = r.button.AddComponent(asm.GetType("ClickDecorate" + parts[0]));
        SceneBuilder.Set(click, "_type", type);
        SceneBuilder.Set(click, "popupDecorate", popup);
        SceneBuilder.Set(click, "iconTime", timer);
        SceneBuilder.Set(click, "_buyTimeDecorate", r.buyTime);
        Engine.Step();
        return r;
    }

    /// <summary>
    /// Bare room names such as "Burger", in timer-key order, used to build the expected prefs keys.
    /// </summary>
    static readonly string[] RoomNames = Array.ConvertAll(Rooms, s => s.Split(':')[0]);

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void BuyingAVariantPaysStartsItsBuildAndRaisesTheRoomLevel(int n)
    {
        InstallDatabases();
        GameSetting.isDecorate = true;
        Wallet(1000, 20);
        var r = Build(n);

        // Every room expects the same prices: variant 1 costs 250 coins, variant 2 costs 500 coins
        // and variant 3 costs 15 gems; txtCoin shows the 1000-coin wallet.
        EventSystem.Press(r.button);
        Assert.True(r.popup.gameObject.activeSelf);
        Assert.Equal("250", r.popup.txtPriceCoin[0].text);
        Assert.Equal("500", r.popup.txtPriceCoin[1].text);
        Assert.Equal("15", r.popup.txtPriceGem[2].text);
        Assert.Equal("1000", r.popup.txtCoin.text);

        // ClickBuyItem is 1-based, so item 1 is block 0. The 250 coins are covered by 1000, which
        // leaves 750 coins and the gems untouched.
        r.popup.ClickBuyItem(1);
        Engine.Run(1);

        string room = RoomNames[n - 1];
        Assert.Equal(750, GameConstan.GetCoin());
        Assert.Equal(20, GameConstan.GetGem());
        // The purchase stores ownership and a deadline, shows the timer, raises the room level to
        // 1 (shown as "1/15") and closes the popup.
        Assert.Equal(1, PlayerPrefs.GetInt("Decorate" + room + "table1"));
        Assert.True(PlayerPrefs.HasKey("Dem" + n + "table1"));
        Assert.True(r.time.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Decorate" + room + "Level"));
        Assert.Equal("1/15", r.ui.txtProcess.text);
        Assert.False(r.popup.gameObject.activeSelf);
    }

    /// <summary>
    /// Puts a new named sprite into the room's sprite dictionary, replacing any entry of that name,
    /// so a test can check that the spot shows exactly that sprite object.
    /// </summary>
    static Sprite Art(System.Collections.Generic.Dictionary<string, Sprite> list, string name)
    {
        return list[name] = new Sprite { name = name };
    }

    [Fact]
    public void ShortOfCoinsTheConvertPopupPaysCoinsPlusGemsAndShortOfGemsOpensTheShop()
    {
        InstallDatabases();
        GameConstan.exchangeRate = 100; // as TimerHeart's start reads it (SingleParams column 17)
        GameSetting.isDecorate = true;
        Wallet(100, 3);
        var r = Build(1);
        EventSystem.Press(r.button);

        // Worked case: item 2 costs 500 coins and the wallet holds 100, so the convert popup asks
        // for all 100 coins plus 4 gems for the 400 still owed at 100 coins a gem.
        r.popup.ClickBuyItem(2);
        Assert.True(r.popup.PopupConvert.gameObject.activeSelf);
        Assert.Equal("100", r.popup.PopupConvert.txtCoin.text);
        Assert.Equal("4", r.popup.PopupConvert.txtGem.text);
        // With only 3 gems the convert buy opens the shop under Canvas and spends nothing.
        r.popup.btnBuyConvert.onClick.Invoke();
        Assert.NotNull(GameObject.Find("Canvas/IAPScreen(Clone)"));
        // Item 3 costs 15 gems against 3 held, so it opens a second shop instance directly. It
        // also pays nothing and writes no ownership key.
        r.popup.ClickBuyItem(3);
        Assert.Equal(2, Array.FindAll(GameObject.FindObjectsOfType<Transform>(), t => t.name == "IAPScreen(Clone)").Length);
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.Equal(3, GameConstan.GetGem());
        Assert.Equal(0, PlayerPrefs.GetInt("DecorateBurgertable2"));

        // 3 + 17 gives 20 gems; paying 100 coins and 4 gems leaves 0 and 16, records ownership and
        // the deadline, and closes the convert popup.
        GameConstan.AddGem(17);
        r.popup.ClickBuyItem(2);
        r.popup.btnBuyConvert.onClick.Invoke();
        Engine.Run(1);
        Assert.Equal(0, GameConstan.GetCoin());
        Assert.Equal(16, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("DecorateBurgertable2"));
        Assert.True(PlayerPrefs.HasKey("Dem1table2"));
        Assert.False(r.popup.PopupConvert.gameObject.activeSelf);

        r.popup.ClickBuyItem(1); // a shortfall of 250 at 100 coins a gem asks 3 gems, not 2
        Assert.Equal("3", r.popup.PopupConvert.txtGem.text);
    }

    [Fact]
    public void TheBuildTimerCountsDaysThenEquipsTheVariantAndTheGiftBoxRevealsIt()
    {
        InstallDatabases();
        GameSetting.isDecorate = true;
        Wallet(1000, 0);
        var r = Build(9);
        // The gift box is moved from under the timer to the canvas, so it can still be active in
        // the hierarchy after the timer object is turned off when the build ends.
        r.time.imgBox.transform.SetParent(r.spot.transform.parent, false);
        r.ui.openDecorateDone.transform.Find("boxSmall").gameObject.AddComponent<Image>();
        // The HUD's table image starts disabled, so the reveal at the end can be seen enabling it.
        r.ui._table.enabled = false;
        // Room 9's variant sprites are looked up in listCream, so table1 is registered there.
        var table1 = Art(GameSetting.listCream, "table1");
        EventSystem.Press(r.button);
        r.popup.ClickBuyItem(1);

        while (DateTime.Now.Millisecond > 200) System.Threading.Thread.Sleep(5);
        // Replaces the deadline the purchase wrote with one that is one day and one second ahead;
        // the variant is not equipped while it runs.
        PlayerPrefs.SetString("Dem9table1", DateTime.Now.AddDays(1).AddSeconds(1).ToString());
        Engine.Run(1.1f);
        Assert.Equal("24:00:00", r.time.txtTime.text);
        Assert.True(r.time.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("DecorateCreamUsetable"));

        // A deadline one second in the past ends the build on a later tick. The key is deleted,
        // the timer hidden, table1 equipped as the Use key and a 5 percent coin bonus set and
        // shown as "5%".
        PlayerPrefs.SetString("Dem9table1", DateTime.Now.AddSeconds(-1).ToString());
        Engine.Run(1.5f);
        Assert.False(r.time.gameObject.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Dem9table1"));
        Assert.Equal(1, PlayerPrefs.GetInt("DecorateCreamUsetable"));
        Assert.Equal(5, GameSetting.PercentTotalCoin);
        Assert.Equal("5%", r.ui.txtPercentCoin.text);
        Assert.True(r.time.imgBox.gameObject.activeInHierarchy);

        // Tapping the gift box hides it and shows the done panel, which is gone after 6 s and
        // leaves the HUD table image enabled with the registered table1 sprite.
        r.time.imgBox.onClick.Invoke();
        Assert.False(r.time.imgBox.gameObject.activeSelf);
        Assert.True(r.ui.openDecorateDone.gameObject.activeSelf);
        Engine.Run(6);
        Assert.False(r.ui.openDecorateDone.gameObject.activeSelf);
        Assert.True(r.ui._table.enabled);
        Assert.Same(table1, r.ui._table.sprite);
    }

    [Fact]
    public void SkippingTheWaitCostsItsGemsOrOpensTheShop()
    {
        InstallDatabases();
        GameSetting.isDecorate = true;
        // The 2 gems fall short of the 3-gem skip price asserted below.
        Wallet(1000, 2);
        var r = Build(7);
        EventSystem.Press(r.button);
        r.popup.ClickBuyItem(1);
        Engine.Run(1);

        // With a build running, the same button opens the skip popup instead of the purchase
        // popup.
        EventSystem.Press(r.button);
        Assert.True(r.buyTime.gameObject.activeSelf);
        Assert.Equal("3", r.buyTime.txtPrice.text);
        // Short of gems, the skip opens the shop and leaves both the gems and the deadline as they
        // were.
        r.buyTime.ClickButtonBuy();
        Engine.Run(1);
        Assert.NotNull(GameObject.Find("Canvas/IAPScreen(Clone)"));
        Assert.Equal(2, GameConstan.GetGem());
        Assert.True(PlayerPrefs.HasKey("Dem7table1"));

        // 2 + 18 gives 20 gems, and skipping costs 3, which leaves 17. The build then ends as it
        // does when its time runs out: key deleted, variant equipped, 5 percent bonus, timer and
        // skip popup hidden.
        GameConstan.AddGem(18);
        EventSystem.Press(r.button);
        r.buyTime.ClickButtonBuy();
        Engine.Run(2);
        Assert.Equal(17, GameConstan.GetGem());
        Assert.False(PlayerPrefs.HasKey("Dem7table1"));
        Assert.Equal(1, PlayerPrefs.GetInt("DecoratePizzaUsetable"));
        Assert.Equal(5, GameSetting.PercentTotalCoin);
        Assert.False(r.time.gameObject.activeSelf);
        Assert.False(r.buyTime.gameObject.activeSelf);
    }

    [Fact]
    public void OwnedVariantsAndTheDefaultAreEquippedForFree()
    {
        InstallDatabases();
        GameSetting.isDecorate = true;
        Wallet(1000, 20);
        // Variants 1 and 2 are owned before the scene is built, and the default (table0) and
        // variant 2 sprites are registered in listSushi.
        PlayerPrefs.SetInt("DecorateSushitable1", 1);
        PlayerPrefs.SetInt("DecorateSushitable2", 1);
        var table0 = Art(GameSetting.listSushi, "table0");
        var table2 = Art(GameSetting.listSushi, "table2");
        var r = Build(3);
        EventSystem.Press(r.button);
        var image = r.spot.GetComponent<Image>();

        // ClickUseItem takes the variant number, with 0 for the default. An owned variant is shown
        // on the spot, stored as the Use key and ticked, and nothing is paid.
        r.popup.ClickUseItem(2);
        Assert.Same(table2, image.sprite);
        Assert.Equal(2, PlayerPrefs.GetInt("DecorateSushiUsetable"));
        Assert.True(r.popup.check[2].activeSelf);
        // Variant 3 is not owned, so using it leaves the stored choice at 2.
        r.popup.ClickUseItem(3);
        Assert.Equal(2, PlayerPrefs.GetInt("DecorateSushiUsetable"));
        r.popup.ClickUseItem(0);
        Assert.Same(table0, image.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("DecorateSushiUsetable"));
        Assert.True(r.popup.check[0].activeSelf);
        Assert.False(r.popup.check[2].activeSelf);
        Assert.Equal(1000, GameConstan.GetCoin());
        Assert.Equal(20, GameConstan.GetGem());
    }

    [Theory]
    [InlineData(false, 5, 3)]
    [InlineData(true, 0, 0)]
    public void FinishedOwnedVariantsAddTheirBonusInNormalPlayButNotInEndless(bool endless, int coin, int wisk)
    {
        InstallDatabases();
        GameSetting.isEndlessLv = endless;
        // All three variants are owned, but variant 3's deadline is an hour away, so it is still
        // building. The expected bonus is 5 percent coin and 3 percent wisk in normal play and
        // nothing in endless play.
        for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt("DecorateDonuttable" + i, 1);
        PlayerPrefs.SetString("Dem5table3", DateTime.Now.AddHours(1).ToString());
        var r = Build(5);

        Assert.Equal(coin, GameSetting.PercentTotalCoin);
        Assert.Equal(wisk, GameSetting.PercentTotalWisk);
        // With one variant still building, isDecorateFull stays false. Decorate mode is not
        // switched on in this test, and the button is expected to have its image disabled, the
        // timer hidden and a press to open nothing.
        Assert.False(GameSetting.isDecorateFull);
        Assert.False(r.button.GetComponent<Image>().enabled);
        Assert.False(r.time.gameObject.activeSelf);
        EventSystem.Press(r.button);
        Assert.False(r.popup.gameObject.activeSelf);
    }

    /// <summary>The first decorate visit of the burger room: the car spot tapped and its first variant bought.</summary>
    static (TutorialDecorate, Room) TutorialBuy()
    {
        InstallDatabases();
        GameSetting.isDecorate = true;
        Wallet(1000, 0);
        // The tutorial gets five step panels and is created before Build; once Build has run, the
        // tutorial is expected to be active with step 0 shown.
        var tutorial = new GameObject("TutorialDecorate").AddComponent<TutorialDecorate>();
        tutorial.Tutorial = Array.ConvertAll(Children<Transform>(tutorial.transform, "step", 5), t => t.gameObject);
        // The LeftCounter spot's prefs keys use "car", as in Dem1car1 and DecorateBurgerUsecar.
        var r = Build(1, Decorate_Type.LeftCounter);
        Assert.True(TutorialDecorate.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);

        // Tapping the spot moves the tutorial to step 1, and buying variant 1 shows step 3.
        EventSystem.Press(r.button);
        Assert.Equal(1, TutorialDecorate.CurrentStep);
        r.popup.ClickBuyItem(1);
        Assert.True(tutorial.Tutorial[3].activeSelf);
        return (tutorial, r);
    }

    [Fact]
    public void InTheTutorialSkippingTheBuildIsFreeAndEndsTheTutorial()
    {
        var (tutorial, r) = TutorialBuy();
        // ClickCarTutorial moves to step 4, and the skip popup shows the text key ui_44 instead of
        // a gem price. The skip costs nothing, ends the build and stores TutorialDecorate and
        // TutorialLevel7 as 1.
        r.button.GetComponent<ClickDecorateBurger>().ClickCarTutorial();
        Assert.Equal(4, TutorialDecorate.CurrentStep);
        Assert.Equal("ui_44", r.buyTime.txtPrice.text);
        r.buyTime.ClickButtonBuy();
        Engine.Run(2);
        Assert.False(TutorialDecorate.isTutorial);
        Assert.False(tutorial.Tutorial[4].activeSelf);
        Assert.Equal(0, GameConstan.GetGem());
        Assert.False(PlayerPrefs.HasKey("Dem1car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("DecorateBurgerUsecar"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDecorate"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialLevel7"));
    }

    [Fact]
    public void TheBurgerTutorialEndsOnceWithTheBuild()
    {
        var (tutorial, r) = TutorialBuy();
        // Without the skip, a past deadline finishes the build by itself, and that also ends the
        // tutorial.
        PlayerPrefs.SetString("Dem1car1", DateTime.Now.AddSeconds(-1).ToString());
        Engine.Run(2);
        Assert.False(TutorialDecorate.isTutorial);
        Assert.False(tutorial.Tutorial[3].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DecorateBurgerUsecar"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDecorate"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialLevel7"));

        // After the TutorialDecorate flag is stored, a new tutorial object with no steps does not
        // turn the tutorial back on.
        new GameObject("TutorialDecorate").AddComponent<TutorialDecorate>().Tutorial = new GameObject[0];
        Engine.Step();
        Assert.False(TutorialDecorate.isTutorial);
    }
}
