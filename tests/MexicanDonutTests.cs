/*
 * Drives the Mexican and donut kitchens through simulated taps and simulated time, then checks
 * coins, dish ids, customer tags, saved PlayerPrefs keys and tutorial steps. Each test first sets
 * static menu and order fields on GameSetting and IndexFood2 or IndexFood3, and only then builds a
 * kitchen through Mexican or Donut. Those helpers install the databases, save an upgrade level of
 * 2 and, unless told not to, advance 0.6 seconds so that a customer with an order is present. The
 * order of setup matters: the static fields are read when the kitchen starts, so changing them
 * afterwards has no effect on the first orders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using M = DragButton1.Function;
using D = DragButton2.Function;

/// <summary>The Mexican (scene 7) and donut (scene 9) restaurants: cooking, serving, burning, binning, their tutorials.</summary>
public class MexicanDonutTests : GameTest
{
    /// <summary>
    /// The tap is sent to the component's GameObject, because that object is what the event system
    /// presses; the component is only a convenient handle.
    /// </summary>
    static void Press(Component c) => EventSystem.Press(c.gameObject);

    static GameManage Manage => GameManage.instance;

    /// <summary>
    /// i is the position in GameManage.Customers, not the order in which customers arrived; the
    /// longest-waiting test reads indexCustomer for that reason.
    /// </summary>
    static PlayerController Customer(int i) => Manage.Customers[i].GetComponent<PlayerController>();

    /// <summary>
    /// With run false the kitchen is built but no time passes, so a test can add a tutorial or
    /// change customer timing first. tacos goes both to the level and to the kitchen, and customers
    /// sets how many customers the level holds.
    /// </summary>
    static MexicanKitchen Mexican(int level, int isFinish, int tacos = 1, bool run = true, int customers = 1)
    {
        InstallDatabases();
        // Saved before the kitchen is built, so the burrito prices asserted later are the upgraded
        // ones.
        PlayerPrefs.SetInt("MexicanMeatBurritoUp", 2);
        var kitchen = new MexicanKitchen(KitchenScene.Level(level, isFinish, tacos, customers), tacos);
        if (run) Engine.Run(0.6f);
        return kitchen;
    }

    /// <summary>The day's menu has one order, a burrito with rice and a guacamole (17 coins at the upgrade prices).</summary>
    static MexicanKitchen BurritoAndGuacamole()
    {
        GameSetting.FoodID1 = 2;
        GameSetting.FoodID3 = 1;
        IndexFood2.isCall = true;
        // The live order list and its saved copy are given the same single order before the
        // kitchen starts; the assertion below confirms which dishes the customer receives from it.
        IndexFood2.listOrderFood = new List<int> { 8 };
        IndexFood2.listOrderFoodSave = new List<int> { 8 };
        IndexFood2.maxBurrito2 = 1;
        var k = Mexican(42, 1);
        // Guards the setup, so that a changed order mapping fails here and not later with a
        // misleading coin count.
        Assert.Equal(new[] { 2, 13, 0 }, Customer(0).idFood);
        return k;
    }

    [Fact]
    public void MexicanOrderIsCookedAndServedAtTheUpgradePrices()
    {
        var k = BurritoAndGuacamole();
        var customer = Customer(0);
        Assert.Equal(new[] { 8 }, IndexFood2.listOrderFood);

        // The guacamole machine is started first so it cooks while the burrito is built; the
        // result is only collected later from Manage.Fried[0].
        Press(k[M.MachineGuacamol]);
        Press(k[M.Burrito]);
        Press(k[M.MeatBurrito]);
        Assert.Equal("Burrito-cook2", k.Food.ListMeatBurrito[0].AnimationName);
        // Cooking starts at the meat press; after 7.1 simulated seconds the animation has switched
        // from the cook state to the done state.
        Engine.Run(7.1f);
        Assert.Equal("Burrito-done2", k.Food.ListMeatBurrito[0].AnimationName);
        // Taking the meat off the pan and adding rice turns the plate into id 2, the first item of
        // the customer's order.
        Press(k.PanBurrito);
        Press(k[M.Rice]);
        Assert.Equal(2, k.PlateBurrito.idFood);
        Press(k.PlateBurrito);
        // The burrito pays 14. The customer still waits for another item, and the burrito plate
        // slot is cleared to 0 for the next dish.
        Assert.Equal(14, GameSetting.Current_Coins);
        Assert.Equal(0, Manage.SetState_ListDish_Bugger["Bugger0"]);

        // Three more seconds let the guacamole finish, shown by Fried[0] turning active; serving
        // it adds 3 (14 + 3 = 17) and hides it again.
        Engine.Run(3);
        Assert.True(Manage.Fried[0].activeSelf);
        Press(Manage.Fried[0].GetComponent<DragOderFood1>());
        Assert.Equal(17, GameSetting.Current_Coins);
        Assert.False(Manage.Fried[0].activeSelf);
        Assert.Equal("PlayerDone", customer.tag);
    }

    [Fact]
    public void GroceriesPayTheOrderAtTheMexicanPrices()
    {
        BurritoAndGuacamole();
        var cupcake = UIGamePlay.instance.food_cupcake;
        cupcake.SetActive(false);
        // The cupcake object on the gameplay UI is hidden and given a MoveFoodCupCake before the
        // boost is wired.
        cupcake.AddComponent<MoveFoodCupCake>();
        var groceries = SceneBuilder.Wire(KitchenScene.Add<BoostServeFast>("BoostServeFast", Manage.transform));
        // One step lets the newly wired boost run its start-up before ClickUsed is called.
        Engine.Step();
        // Using the boost settles the whole order at once: the same 17 coins as cooking it by
        // hand, the customer done, and the saved BoostFastFood count left at 2.
        groceries.ClickUsed();
        Assert.Equal(17, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", Customer(0).tag);
        Assert.Equal(2, PlayerPrefs.GetInt("BoostFastFood"));
    }

    /// <summary>
    /// Unlike Mexican it always runs 0.6 seconds, has no taco count and one customer. tutorial is a
    /// prefab handed to the kitchen; the first-day tutorial test finds the kitchen's copy under
    /// Canvas/Panel.
    /// </summary>
    static DonutKitchen Donut(int level, int isFinish, GameObject tutorial = null)
    {
        InstallDatabases();
        PlayerPrefs.SetInt("DonutSugarUp", 2);
        var kitchen = new DonutKitchen(KitchenScene.Level(level, isFinish, 0, 1), tutorial);
        Engine.Run(0.6f);
        return kitchen;
    }

    [Fact]
    public void DonutsBakeTakeToppingsAndAreServedWithHolesAndCoffee()
    {
        // The donut-hole tutorial key is saved as seen, so this test runs without that tutorial.
        PlayerPrefs.SetInt("TutorialDonutHole", 1);
        var sugared = new Sprite();
        // Only one donut sprite is registered; after serving, ListVanilla[3] must be this very
        // instance.
        GameSetting.listDonut = new Dictionary<string, Sprite> { ["v1-s2"] = sugared };
        GameSetting.FoodID1 = 3;
        GameSetting.FoodID3 = 1;
        IndexFood3.isCall = true;
        IndexFood3.listOrderFood = new List<int> { 17 };
        IndexFood3.listOrderFoodSave = new List<int> { 17 };
        // Allows two of item 5, matching the two 5s the customer then orders.
        IndexFood3.ArrayMaxVanilla[5] = 2;
        var k = Donut(72, 1);
        var customer = Customer(0);
        Assert.Equal(new[] { 5, 5, 12 }, customer.idFood);
        // The coffee machine already holds 12, the order's third item, before anything is pressed.
        Assert.Equal(12, k.Coffee.idFood);

        // Serving the coffee pays 3 and empties the machine to 0.
        Press(k.Coffee);
        Assert.Equal(3, GameSetting.Current_Coins);
        Assert.Equal(0, k.Coffee.idFood);
        // The holes are started here and only checked as complete after the later 3-second run.
        Press(k.Hole);
        Press(k[D.Vanilla]);
        Engine.Run(7.1f);
        Press(k.PanVanilla);
        Press(k[D.Sugar]);
        Press(k[D.Jelly]);
        // Vanilla, then sugar, then jelly give plate id 5; serving it raises the coins from 3 to
        // 34.
        Assert.Equal(5, k.Plate.idFood);
        Press(k.Plate);
        Assert.Equal(34, GameSetting.Current_Coins);
        Assert.Same(sugared, k.Food.ListVanilla[3]);

        // After three more seconds the coffee has refilled to 12 and the holes are done; pressing
        // Hole then puts a dish with idFood 11 on Fried[0].
        Engine.Run(3);
        Assert.Equal(12, k.Coffee.idFood);
        Assert.True(k.Hole.HolesComplete);
        Press(k.Hole);
        Assert.True(Manage.Fried[0].activeSelf);
        Assert.Equal(11, Manage.Fried[0].GetComponent<DragOderFood2>().idFood);
    }

    /// <summary>
    /// Builds an inactive tutorial of type T, named after the type, and fills its public Tutorial
    /// field by reflection with steps child objects. Reflection lets one helper serve both
    /// TutorialRes2 and TutorialRes3. The field must be named Tutorial: otherwise GetField returns
    /// null and the SetValue call throws.
    /// </summary>
    static T Tutorial<T>(Transform parent, int steps) where T : Component
    {
        var tutorial = KitchenScene.Add<T>(typeof(T).Name, parent, false);
        SceneBuilder.Wire(tutorial);
        typeof(T).GetField("Tutorial").SetValue(tutorial, MapScene.Children(tutorial.transform, steps));
        return tutorial;
    }

    [Fact]
    public void MexicanFirstDayTutorialWalksTheFirstBurritoOnceAndIsSaved()
    {
        // Built with run false, so the tutorial exists and is active before the kitchen's first
        // 0.6 seconds pass.
        var k = Mexican(41, 1, 1, false);
        var tutorial = Tutorial<TutorialRes2>(Manage.transform, 11);
        tutorial.gameObject.SetActive(true);
        Engine.Run(0.6f);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        Assert.Equal(new[] { 1, 0, 0 }, Customer(0).idFood);

        Press(k[M.Burrito]);
        Assert.True(tutorial.Tutorial[1].activeSelf);
        Press(k[M.MeatBurrito]);
        // CurrentStep is static, so it can be read without the instance right after the meat
        // press.
        Assert.Equal(2, TutorialRes2.CurrentStep);
        Engine.Run(7.1f);
        // When the burrito finishes, the pan's pointing hand shows and the round clock is hidden.
        Assert.True(tutorial.handB2.activeSelf);
        Assert.False(Manage.Clock_Round[0].activeSelf);
        Press(k.PanBurrito);
        Assert.True(tutorial.Tutorial[3].activeSelf);
        Press(k.PlateBurrito);
        // Serving the first burrito ends the tutorial: 12 coins, the static flag cleared, the
        // object hidden and TutorialRes2Day1 saved as 1.
        Assert.Equal(12, GameSetting.Current_Coins);
        Assert.False(TutorialRes2.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialRes2Day1"));

        // A second tutorial built after the key is saved hides itself within one step, which shows
        // that the day-one walk-through runs only once.
        var again = Tutorial<TutorialRes2>(Manage.transform, 11);
        again.gameObject.SetActive(true);
        Engine.Step();
        Assert.False(again.gameObject.activeSelf);
        Assert.False(TutorialRes2.isTutorial);
    }

    [Fact]
    public void DonutFirstDayTutorialComesWithTheKitchenAndEndsWithTheFirstDonut()
    {
        // The prefab sits under its own holder, so the Find below can only match the copy the
        // kitchen made under Canvas/Panel.
        var holder = new GameObject("Prefabs").transform;
        var prefab = Tutorial<TutorialRes3>(holder, 18);
        var k = Donut(71, 1, prefab.gameObject);
        var tutorial = GameObject.Find("Canvas/Panel/TutorialRes3").GetComponent<TutorialRes3>();
        Assert.True(TutorialRes3.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        Assert.Equal(new[] { 1, 0, 0 }, Customer(0).idFood);

        Press(k[D.Vanilla]);
        Assert.True(tutorial.Tutorial[1].activeSelf);
        Engine.Run(7.1f);
        Assert.False(Manage.Clock_Round[0].activeSelf);
        Press(k.PanVanilla);
        // After the pan press the tutorial is at step 4; the steps in between are not checked.
        Assert.True(tutorial.Tutorial[4].activeSelf);
        Press(k.Plate);
        // The first donut pays 10 and leaves the vanilla pan empty.
        Assert.Equal(10, GameSetting.Current_Coins);
        Assert.False(k.PanVanilla.MeatCompletel);
        Assert.False(TutorialRes3.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDay1Res3"));
    }

    /// <summary>
    /// Loads one taco and one taco meat for each taco plate, waits 7.1 seconds for them to cook,
    /// then presses each pan to move the meat onto the plates. The loop count follows PlateTaco, so
    /// it cooks as many tacos as the kitchen was built with.
    /// </summary>
    static void CookTacos(MexicanKitchen k)
    {
        foreach (var plate in k.PlateTaco)
        {
            Press(k[M.Taco]);
            Press(k[M.MeatTaco]);
        }
        Engine.Run(7.1f);
        foreach (var pan in k.PanTaco) Press(pan);
    }

    [Fact]
    public void TacoToppingsMakeTheSameRecipeInAnyOrder()
    {
        GameSetting.FoodID2 = 4;
        IndexFood2.isCall = true;
        IndexFood2.listOrderFood = new List<int> { 2 };
        IndexFood2.maxTaco7 = 1;
        // tacos = 2 gives two taco plates; the customer's first item is 9.
        var k = Mexican(50, 1, 2);
        Assert.Equal(9, Customer(0).idFood[0]);
        CookTacos(k);
        Press(k[M.Cheese]);
        // Cheese alone gives 99, the same id the double-tap test bins as unordered; adding salad
        // changes it to 6.
        Assert.Equal(99, k.PlateTaco[0].idFood);
        Press(k[M.Salad]);
        Assert.Equal(6, k.PlateTaco[0].idFood);
        Press(k[M.Tomato]);
        Press(k[M.Tomato]);
        Press(k[M.Salad]);
        // Whatever order the toppings came in, plate 0 ends as 9, the customer's item, and plate 1
        // as 8.
        Assert.Equal(new[] { 9, 8 }, new[] { k.PlateTaco[0].idFood, k.PlateTaco[1].idFood });
        Press(k.PlateTaco[0]);
        // Serving plate 0 pays 16; the taco plates use the Hotdog slot dictionary, and only the
        // served slot is cleared.
        Assert.Equal(16, GameSetting.Current_Coins);
        Assert.Equal(0, Manage.SetState_ListDish_Hotdog["Hotdog0"]);
        Assert.Equal(9, Manage.SetState_ListDish_Hotdog["Hotdog1"]);
    }

    [Fact]
    public void ADishGoesToTheCustomerWaitingLongest()
    {
        IndexFood2.isCall = true;
        IndexFood2.listOrderFood = new List<int> { 9, 9 };
        GameSetting.FoodID2 = 1;
        // Two customers both order 9. run is false so both arrival timers can be set to 8 seconds
        // before any time passes.
        var k = Mexican(50, 1, 1, false, 2);
        GameSetting.ListTimeCusRandom = new[] { 8f, 8f };
        Engine.Run(8.5f);
        // indexCustomer 0 marks whichever customer came first, whatever its position in Customers.
        var first = Customer(0).indexCustomer == 0 ? Customer(0) : Customer(1);
        var second = first == Customer(0) ? Customer(1) : Customer(0);
        Assert.Equal(new[] { 3, 3, 0 }, second.idFood);
        // Two tacos are cooked and served one at a time. Both customers end with only their first
        // item cleared, so the first taco went to the earlier customer and the second to the later
        // one.
        CookTacos(k);
        Press(k.PlateTaco[0]);
        CookTacos(k);
        Press(k.PlateTaco[0]);
        Assert.Equal(new[] { 0, 3, 0 }, first.idFood);
        Assert.Equal(new[] { 0, 3, 0 }, second.idFood);
    }

    /// <summary>
    /// Each row pairs a kitchen with a level goal. Mexican isFinish 1 loses on neither event,
    /// Mexican isFinish 4 loses as soon as the food burns, and donut isFinish 5 loses only when the
    /// burnt food is binned.
    /// </summary>
    [Theory]
    [InlineData(false, 1, false, false)]
    [InlineData(false, 4, true, true)]
    [InlineData(true, 5, false, true)]
    public void FoodLeftOnItsPanBurnsAndIsBinnedByTheGoalsRules(bool donut, int isFinish, bool lostOnBurn, bool lostOnBin)
    {
        Component pan;
        if (donut)
        {
            var d = Donut(75, isFinish);
            Press(d[D.Chocolate]);
            pan = d.PanChocolate;
        }
        else
        {
            var m = Mexican(45, isFinish);
            Press(m[M.MeatTaco]);
            pan = m.PanTaco[0];
        }
        // 15.2 seconds is long enough for the started taco meat or chocolate to cook and then
        // burn.
        Engine.Run(15.2f);
        Assert.True(GameSetting.hasBurn);
        Assert.True(AchievementControl.isBurn);
        Assert.Equal(lostOnBurn, Manage._gameLose.activeSelf);
        // numTypeError counts 1 only when the burn itself ended the level.
        Assert.Equal(lostOnBurn ? 1 : 0, GameSetting.numTypeError);
        // Tapping the burnt pan bins its food: hasBurn is cleared, hasBin is set, and the pan
        // slot, keyed Sausage0 in both kitchens, is emptied.
        Press(pan);
        Assert.False(GameSetting.hasBurn);
        Assert.True(GameSetting.hasBin);
        Assert.Equal(0, Manage.SetState_Square_Pan["Sausage0"]);
        Assert.Equal(lostOnBin, Manage._gameLose.activeSelf);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(5, true)]
    public void ADishNobodyOrderedIsBinnedByADoubleTap(int isFinish, bool trashSeen)
    {
        // With the trash tutorial already seen, it stays off and isFinish 5 loses on the bin; when
        // it is unseen, the tutorial starts and the level goes on.
        if (trashSeen) PlayerPrefs.SetInt("TutorialTrash", 1);
        var k = Mexican(45, isFinish);
        CookTacos(k);
        Press(k[M.Cheese]);
        Engine.Run(0.6f);
        // The first tap on a plate nobody ordered keeps it at 99; the second tap bins it, empties
        // slot Hotdog0 and counts one trash item.
        Press(k.PlateTaco[0]);
        Assert.Equal(99, k.PlateTaco[0].idFood);
        Press(k.PlateTaco[0]);
        Assert.Equal(0, k.PlateTaco[0].idFood);
        Assert.Equal(0, Manage.SetState_ListDish_Hotdog["Hotdog0"]);
        Assert.Equal(1, SupportTracking.item_trash);
        Assert.Equal(!trashSeen, TutorialTrash.isTutorial);
        Assert.Equal(trashSeen, Manage._gameLose.activeSelf);
    }

    [Theory]
    [InlineData(false, "TutorialRiceMexican", 5)]
    [InlineData(true, "TutorialChocolateDonut", 14)]
    public void ANewIngredientsTutorialShowsItsStepUntilItsKeyIsSaved(bool donut, string key, int step)
    {
        // For each kitchen the new-ingredient tutorial is shown twice. On the first pass the given
        // step is active and the game reports tutorial mode; on the second the saved key makes it
        // hide itself at once.
        GameSetting.FoodID1 = donut ? 1 : 2;
        GameSetting.FoodID2 = donut ? 1 : 0;
        // The donut tutorial is a prefab: the kitchen makes the first copy itself, and the second
        // pass instantiates the prefab again. The Mexican tutorial is built fresh on each pass.
        var prefab = donut ? Tutorial<TutorialRes3>(null, 18).gameObject : null;
        if (donut) Donut(80, 1, prefab);
        else Mexican(45, 1, 1, false);
        for (int day = 0; day < 2; day++)
        {
            var tutorial = !donut ? Tutorial<TutorialRes2>(Manage.transform, 11).gameObject
                : day == 0 ? GameObject.Find("Canvas/Panel/TutorialRes3") : Object.Instantiate(prefab);
            tutorial.SetActive(true);
            Engine.Step();
            var steps = donut ? tutorial.GetComponent<TutorialRes3>().Tutorial : tutorial.GetComponent<TutorialRes2>().Tutorial;
            Assert.Equal(day == 0, steps[step].activeSelf);
            Assert.Equal(day == 0, tutorial.activeSelf);
            Assert.Equal(day == 0, GameSetting.isTutorial());
            // The key is saved by the tutorial's own FinishTutorial, reached through SendMessage,
            // so the final check proves the tutorial stored it.
            if (day == 0) tutorial.SendMessage("FinishTutorial", key);
        }
        Assert.Equal(1, PlayerPrefs.GetInt(key));
    }
}
