/*
 * Plays the cake and ice-cream kitchens built by DessertScene through taps and simulated time. It
 * checks the ids the dishes carry, the coins earned, each tutorial's steps and saved key, burning
 * and binning. Orders forces the next customer's order by making the given id the only entry in
 * both kitchens' static order lists, then lets the customer arrive. CakeOnDish bakes a vanilla
 * cake, moves it to the dish and ices it. Each test begins with InstallDatabases, and the burn
 * test resets the engine between its two kitchens.
 */
using UnityEngine;
using Xunit;
using static DessertScene;

/// <summary>The cake shop (scene 5) and ice-cream (scene 19) kitchens: cooking, toppings, serving, tutorials.</summary>
public class DessertTests : GameTest
{
    /// <summary>A customer comes in and orders the combination foodId, the only one left in the level's list.</summary>
    static PlayerController Orders(GameManage manage, int foodId)
    {
        // Both kitchens' lists are set, so the helper works in either kitchen.
        IndexFood8.listOrderFood = new System.Collections.Generic.List<int> { foodId };
        IndexFood9.listOrderFood = new System.Collections.Generic.List<int> { foodId };
        var player = Customer(manage);
        // 0.06 s of play lets the level send the new customer in so the test can read its order.
        Engine.Run(0.06f);
        return player;
    }

    static DragOrderFood8 CakeOnDish(GameManage m, string icing)
    {
        // Vanilla starts a cake on the round pan. 7.1 s lets it cook but stays short of the burn
        // the burn test sees at 12.2 s, so the pan tap moves it to the dish.
        Tap(m, "Vanilla");
        Engine.Run(7.1f);
        Tap(m, "RoundPan0");
        Tap(m, icing);
        return m.ListDish_Bugger[0].GetComponent<DragOrderFood8>();
    }

    [Fact]
    public void CakeBakesTakesItsIcingAndToppingAndIsServedWithCanolliAndCreamFromEitherGlass()
    {
        InstallDatabases();
        // creamMachine 2 builds two glasses, and the test checks both.
        var m = Cake(creamMachine: 2);
        IndexFood8.isCall = true;
        // These static caps are set before the first frame wakes the level.
        IndexFood8.ArrayMaxCake[0] = 9;
        IndexFood8.ArrayMaxCake[3] = IndexFood8.maxCanolli = 1;
        Engine.Step();
        var glasses = new[] { m.Soda.GetComponent<DragOrderFood8>(), m.transform.Find("Cream1").GetComponent<DragOrderFood8>() };
        // After the first frame, both glasses hold 14, the id that the customer's order below uses
        // for cream.
        Assert.Equal(new[] { 14, 14 }, new[] { glasses[0].idFood, glasses[1].idFood });
        Tap(m, "Strawberry");
        // The canolli is started now, so it cooks during CakeOnDish's 7.1 s and SquarePan0 can
        // take it off later.
        Tap(m, "Canolli");
        var dish = CakeOnDish(m, "ChocolateIcing");
        Assert.False(m.Clock_Round[0].activeSelf);
        Assert.Equal("cake3", FoodManager8.intance.cakeSpine[0].AnimationName);
        Tap(m, "ChocolateFlake");
        Tap(m, "Strawberry");
        // Chocolate icing with flake and strawberry gives dish id 3, the first entry of order 6
        // below.
        Assert.Equal(3, dish.idFood);

        var first = Orders(m, 6);
        Assert.Equal(new[] { 3, 14, 0 }, first.idFood);
        Tap(m, "Dish0");
        Tap(m, "Cream0");
        // Serving the cake and the cream earns 20 coins in all. The canolli serving below adds 5 +
        // 3 to reach 28.
        Assert.Equal(5 + 10 + 2 + 3, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", first.tag);

        Tap(m, "SquarePan0");
        // The canolli moves from the square pan to its dish with id 13.
        Assert.Equal(13, m.Hotdog[0].transform.parent.GetComponent<DragOrderFood8>().idFood);
        var second = Orders(m, 8);
        Assert.Equal(new[] { 13, 14, 0 }, second.idFood);
        Tap(m, "CanolliDish0");
        Tap(m, "Cream0");
        Assert.Equal(20 + 5 + 3, GameSetting.Current_Coins);
        // Serving empties both glasses to 0, and 6.1 s later both hold 14 again.
        Assert.Equal(new[] { 0, 0 }, new[] { glasses[0].idFood, glasses[1].idFood });
        Engine.Run(6.1f);
        Assert.Equal(new[] { 14, 14 }, new[] { glasses[0].idFood, glasses[1].idFood });
    }

    [Fact]
    public void WaffleAndCookieTakeTheirToppingsAndAreServedWithAFloat()
    {
        InstallDatabases();
        var m = Cream();
        IndexFood9.isCall = true;
        // One chained assignment sets the three caps to 1 before the first frame.
        IndexFood9.ArrayMaxWaffle[3] = IndexFood9.ArrayMaxCookie[3] = IndexFood9.maxBeer = 1;
        Engine.Step();
        var glass = m.Soda.GetComponent<DragOrderFood9>();
        Assert.Equal(7, glass.idFood);
        Tap(m, "Waffle");
        Tap(m, "CookieDough");
        Engine.Run(7.1f);
        Tap(m, "PanWaffle0");
        Tap(m, "PanCookie0");
        // After both pan taps, the waffle pan shows Open_1 and the cookie pan's look is hidden.
        Assert.Equal("Open_1", FoodManager9.instance.Pan_Waffle[0].AnimationName);
        Assert.False(FoodManager9.instance.Pan_Cookie[0].gameObject.activeSelf);
        Tap(m, "CreamWaffle");
        Tap(m, "Cherry");
        var waffle = m.ListDish_Bugger[0].GetComponent<DragOrderFood9>();
        // With cream and cherry but no sauce, the waffle reads -1; adding sauce makes it 3, the
        // first entry of order 14.
        Assert.Equal(-1, waffle.idFood);
        Tap(m, "Sauce");
        Assert.Equal(3, waffle.idFood);
        Tap(m, "CreamCookie");
        Tap(m, "Sprinkes");
        Tap(m, "Chocolate");
        Assert.Equal(6, m.ListDish_Hotdog[0].GetComponent<DragOrderFood9>().idFood);

        var player = Orders(m, 14);
        Assert.Equal(new[] { 3, 6, 7 }, player.idFood);
        // The bubble's first icon shows both sauce and cherry, matching waffle 3.
        var picture = player.objInitFood.GetComponent<MenuOrder>().listFood[0].GetComponent<WaffleOrder>();
        Assert.True(picture.sauce.activeSelf && picture.cherry.activeSelf);
        Tap(m, "Dish0");
        Tap(m, "CookieDish0");
        Tap(m, "Beer0");
        // Waffle, cookie and float earn 11 + 9 + 3 = 23 coins.
        Assert.Equal(11 + 9 + 3, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", player.tag);
        Assert.Equal(0, glass.idFood);
        // The ice-cream glass refills after 9.1 s, compared with 6.1 s for the cake glasses.
        Engine.Run(9.1f);
        Assert.Equal(7, glass.idFood);
    }

    static GameObject[] Panels(Transform parent, int count)
    {
        var panels = new GameObject[count];
        // Each step object starts active; the tests expect the tutorial to turn them on and off.
        for (int i = 0; i < count; i++) (panels[i] = new GameObject("step" + i)).transform.SetParent(parent, false);
        return panels;
    }

    /// <summary>
    /// FindIndex gives the first active panel, or -1 if none is active, so the shown step must be
    /// the lowest active one.
    /// </summary>
    static void AssertStep(GameObject[] panels, int step) => Assert.Equal(step, System.Array.FindIndex(panels, p => p.activeSelf));

    [Fact]
    public void CakeTutorialWalksItsStepsOnceAndSavesItsKey()
    {
        InstallDatabases();
        var m = Cake(16);
        // This overrides the 100 set in Level for the tutorial tests.
        GameSetting.TIME_CUS = 20;
        var tutorial = Make<TutorialRes8>("TutorialRes8", m.transform, t => t.Tutorial = Panels(t.transform, 13));
        Engine.Step();
        AssertStep(tutorial.Tutorial, 0);
        Tap(m, "Vanilla");
        AssertStep(tutorial.Tutorial, 1);
        Engine.Run(12f);
        Tap(m, "RoundPan0");
        AssertStep(tutorial.Tutorial, 2);
        Tap(m, "ChocolateIcing");
        // After the icing, the tutorial goes from step 2 to step 4, skipping step 3.
        AssertStep(tutorial.Tutorial, 4);
        var player = Orders(m, 5);
        Assert.Equal(new[] { 11, 0, 0 }, player.idFood);
        Engine.Run(30f);
        Tap(m, "Dish0");
        AssertStep(tutorial.Tutorial, 5);
        Assert.Equal(7, GameSetting.Current_Coins);
        Tap(m, "Canolli");
        // The canolli tap jumps the tutorial from step 5 to step 12.
        AssertStep(tutorial.Tutorial, 12);
        Engine.Run(7.1f);
        Tap(m, "SquarePan0");
        Assert.False(TutorialRes8.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCakeShopDay1"));

        // With the key now saved, a second tutorial object is expected to turn itself off on its
        // first frame.
        var again = Make<TutorialRes8>("TutorialRes8", m.transform, t => t.Tutorial = Panels(t.transform, 13));
        Engine.Step();
        Assert.False(TutorialRes8.isTutorial);
        Assert.False(again.gameObject.activeSelf);
    }

    [Fact]
    public void IceCreamTutorialEndsWithTheFirstWaffleServed()
    {
        InstallDatabases();
        var m = Cream(221);
        GameSetting.TIME_CUS = 20;
        var tutorial = Make<TutorialRes9>("TutorialRes9", m.transform, t => t.Tutorial = Panels(t.transform, 4));
        Engine.Step();
        AssertStep(tutorial.Tutorial, 0);
        Tap(m, "Waffle");
        AssertStep(tutorial.Tutorial, 1);
        Engine.Run(12f);
        Tap(m, "PanWaffle0");
        AssertStep(tutorial.Tutorial, 2);
        Tap(m, "CreamWaffle");
        AssertStep(tutorial.Tutorial, 3);
        var player = Orders(m, 4);
        Assert.Equal(new[] { 1, 0, 0 }, player.idFood);
        Engine.Run(30f);
        Tap(m, "Dish0");
        Assert.Equal(7, GameSetting.Current_Coins);
        Assert.False(TutorialRes9.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialIceCreamDay1"));
    }

    [Fact]
    public void FoodLeftOnThePanBurnsLosesANoBurnLevelAndIsBinnedFromThePan()
    {
        InstallDatabases();
        var m = Cake();
        // With isFinish 4 instead of Level's 1, this test expects the burn to show _gameLose.
        GameSetting.isFinish = 4;
        Tap(m, "Vanilla");
        // 12.2 s lies past the burn, whereas the 7.1 s used elsewhere only cooks.
        Engine.Run(12.2f);
        var pan = m.Round_Pan[0].GetComponent<DragButton8>();
        Assert.True(pan.burn && !pan.MeatCompletel);
        Assert.Equal("burn", FoodManager8.intance.cakeCookSpine[0].AnimationName);
        Assert.True(m._gameLose.activeSelf);
        Tap(m, "RoundPan0");
        Assert.True(GameSetting.hasBin && !pan.burn);
        // Binning from the pan resets its saved state for Meat0 to 0.
        Assert.Equal(0, m.SetState_Round_Pan["Meat0"]);
        Assert.False(FoodManager8.intance.cakeCookSpine[0].gameObject.activeSelf);

        // Errors from the cake half are checked before Reset clears the engine for the ice-cream
        // kitchen.
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        InstallDatabases();
        m = Cream();
        GameSetting.isFinish = 4;
        Tap(m, "Waffle");
        Engine.Run(12.2f);
        Assert.Equal("Burn_1", FoodManager9.instance.Pan_Waffle[0].AnimationName);
        Assert.True(m._gameLose.activeSelf);
        Tap(m, "PanWaffle0");
        Assert.Equal(0, m.SetState_Round_Pan["Meat0"]);
        Assert.Equal("Open_1", FoodManager9.instance.Pan_Waffle[0].AnimationName);
    }

    [Fact]
    public void ACakeNobodyWantsIsBinnedByAQuickSecondTapButNotDuringTheTutorial()
    {
        InstallDatabases();
        var m = Cake();
        var dish = CakeOnDish(m, "WhiteIcing");
        TutorialRes8.isTutorial = true;
        Tap(m, "Dish0");
        Tap(m, "Dish0");
        // During the tutorial, the double tap leaves the white-iced cake on the dish with id 12.
        Assert.Equal(12, dish.idFood);

        TutorialRes8.isTutorial = false;
        // A second of play separates the earlier taps from the next pair, so only those two count
        // as the quick double tap.
        Engine.Run(1);
        Tap(m, "Dish0");
        Tap(m, "Dish0");
        Assert.Equal(0, dish.idFood);
        Assert.Equal(0, m.SetState_ListDish_Bugger["Bugger0"]);
        Assert.False(FoodManager8.intance.cakeSpine[0].gameObject.activeSelf);
        // The first binning is expected to open the trash tutorial and pause the game.
        Assert.True(TutorialTrash.isTutorial);
        Assert.Equal(GameSetting.GameState.isPause, GameSetting._gameState);
    }

    [Fact]
    public void ACakeGoesToTheCustomerWhoHasWaitedLongestSinceTheirLastDish()
    {
        InstallDatabases();
        var m = Cake();
        IndexFood8.isCall = true;
        IndexFood8.ArrayMaxCake[0] = 9;
        IndexFood8.ArrayMaxCake[3] = 3;
        // The first customer orders 4 and waits 8 s before the second customer orders 1.
        var first = Orders(m, 4);
        Engine.Run(8);
        var second = Orders(m, 1);
        CakeOnDish(m, "ChocolateIcing");
        Tap(m, "Strawberry");
        Tap(m, "Dish0");
        // The first cake fills the longer-waiting first customer's second slot, leaving the second
        // customer's order for the next cake.
        Assert.Equal(new[] { 0, 3, 0 }, first.idFood);
        CakeOnDish(m, "ChocolateIcing");
        Tap(m, "Strawberry");
        Tap(m, "Dish0");
        Assert.Equal(new[] { 0, 0, 0 }, second.idFood);
        Assert.Equal(new[] { 0, 3, 0 }, first.idFood);
    }
}
