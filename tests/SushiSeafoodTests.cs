/*
 * Runs the kitchens from SushiSeafoodScene: full cook-and-serve rounds at upgrade prices, day-one
 * tutorials, sushi order quotas, serving by waiting time, the groceries boost, and the burn and
 * trash loss rules. Each test builds a kitchen, adds customers or tutorial steps, calls Open, and
 * then taps and advances simulated time. Coin totals are written as sums of item prices so that a
 * changed price points to its item.
 */
using UnityEngine;
using Xunit;
using static SushiSeafoodScene;
using B4 = DragButton4.Function;
using B5 = DragButton5.Function;

/// <summary>The sushi (scene 13) and seafood (scene 17) kitchens.</summary>
public class SushiSeafoodTests : GameTest
{
    [Fact]
    public void SushiKitchenCooksRollsAndServesAtTheUpgradePrices()
    {
        InstallDatabases();
        var k = SushiKitchen();
        // Each dish id asserted below matches one of this order's three items; the cup already
        // holds 35 one step after Open.
        var customer = Customer(k.manage, 0, 16, 34, 35);
        Open(k.manage);
        Engine.Step();
        Assert.Equal(35, k.cup.idFood);

        Tap(k[B4.PanSushi]);
        Assert.True(k.manage.Clock_Round[0].activeSelf);
        Engine.Run(3.1f);
        // Rice cooks within 3.1 seconds; tapping the pan moves it onto the mat as riceCook[0] and
        // clears pan slot Meat0.
        Assert.True(k[B4.PanSushi].RiceCompletel);
        Tap(k[B4.PanSushi]);
        Assert.True(k.mat.riceCook[0].activeSelf);
        Assert.Equal(0, k.manage.SetState_Round_Pan["Meat0"]);

        Tap(k[B4.Dish]);
        Assert.True(k.plate.gameObject.activeSelf);
        Tap(k[B4.Rice], k[B4.Seaweed], k[B4.Salmon], k[B4.Avocado]);
        // Four ingredients put the mat in state 11. A tap, 1.1 seconds and a second tap roll it
        // onto the plate as 8 and reset the mat, and wasabi then makes the plate 16.
        Assert.Equal(11, k.mat.state);
        Tap(k.mat);
        Engine.Run(1.1f);
        Tap(k.mat);
        Assert.Equal((8, 0), (k.plate.idFood, k.mat.state));
        Tap(k[B4.Wasabi]);
        Assert.Equal(16, k.plate.idFood);

        Tap(k[B4.PanSoup]);
        Engine.Run(4.1f);
        // Soup is 33 after 4.1 seconds, and onion turns it into 34.
        Assert.Equal(33, k.bowl.idFood);
        Tap(k[B4.Onion]);
        Assert.Equal(34, k.bowl.idFood);

        Serve(k.plate, k.bowl, k.cup);
        // 17 + 10 + 4 = 31 coins for the three dishes. The emptied cup has refilled to 35 after
        // 8.1 more seconds.
        Assert.Equal(17 + 10 + 4, GameSetting.Current_Coins);
        Assert.False(k.bowl.gameObject.activeSelf);
        Assert.Equal("PlayerDone", customer.tag);
        Assert.Equal(0, k.cup.idFood);
        Engine.Run(8.1f);
        Assert.Equal(35, k.cup.idFood);

        // Holding the menu opens it and pauses time; releasing closes it, resumes time and leaves
        // timecount at 5 or more with the hand animation shown; a tap on any EventTap background
        // resets timecount to 0.
        k.menu.SendMessage("OnMouseDown");
        var panel = k.menu.transform.Find("panelMenu").gameObject;
        Assert.True(panel.activeSelf && Time.timeScale == 0);
        k.menu.SendMessage("OnMouseUp");
        Assert.False(panel.activeSelf || Time.timeScale == 0);
        Assert.True(k.menu.timecount >= 5 && k.menu.isShowingHandAnimation);
        Add<EventTap>("Background", null).SendMessage("OnMouseDown");
        Assert.Equal(0f, k.menu.timecount);
    }

    [Fact]
    public void SeafoodKitchenCooksGarnishesAndServesAtTheUpgradePrices()
    {
        InstallDatabases();
        var k = SeafoodKitchen();
        var first = Customer(k.manage, 0, 4, 8, 9);
        var second = Customer(k.manage, 0, 10, 0, 0);
        Open(k.manage);
        // Fish, lobster, soup and the machine all start in one frame, so 4.1 seconds cooks them
        // together.
        Tap(k[B5.Fish], k[B5.Shrimp], k[B5.Soup], k[B5.Machine]);
        Assert.Equal(1, k.manage.StateMachine["Machine"]);
        Engine.Run(4.1f);
        Assert.Equal(9, k.glass.idFood);
        Assert.True(k[B5.PanFish].MeatCompletel && k[B5.PanShrimp].SucsageComplete);

        Tap(k[B5.PanFish], k[B5.Lemond], k[B5.SauceFish]);
        Assert.Equal(4, k.fishPlate.idFood);
        Tap(k[B5.PanShrimp], k[B5.Lettuces], k[B5.SauceLobster]);
        Assert.Equal(8, k.lobsterPlate.idFood);
        Tap(k[B5.Machine]);
        Assert.Equal(10, k.bowl.idFood);
        Assert.False(k.manage.Clock_Round[0].activeSelf);

        Serve(k.fishPlate, k.lobsterPlate, k.glass, k.bowl);
        // Four dishes served across two customers total 29 coins, and both customers finish.
        Assert.Equal(9 + 12 + 3 + 5, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone PlayerDone", first.tag + " " + second.tag);
        Assert.False(k.bowl.gameObject.activeSelf);
        Assert.True(k.manage.ClockCoke.activeSelf);
        // With the coke clock already running, a second soup tap leaves the bowl hidden, and 2.1
        // seconds later the glass is 9 again.
        Tap(k[B5.Soup], k[B5.Machine]);
        Assert.False(k.bowl.gameObject.activeSelf);
        Engine.Run(2.1f);
        Assert.Equal(9, k.glass.idFood);
    }

    /// <summary>
    /// Creates count inactive children named step0 onwards under the tutorial, to serve as its
    /// Tutorial array.
    /// </summary>
    static GameObject[] Steps(Component tutorial, int count)
    {
        var steps = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            steps[i] = Child(tutorial.transform, "step" + i);
            steps[i].SetActive(false);
        }
        return steps;
    }

    [Fact]
    public void SushiDayOneTutorialWalksThroughARollOnceAndANewIngredientPulsesOnce()
    {
        InstallDatabases();
        var k = SushiKitchen(131);
        GameSetting.FoodID1 = 3;
        Customer(k.manage, 0, 1, 0, 0);
        // The new-material animation on the Salmon button leads to the star checked once the
        // tutorial ends.
        k[B4.Salmon].gameObject.AddComponent<AnimationNewMaterial4>();
        var tutorial = SceneBuilder.Wire(Add<TutorialRes4>("TutorialRes4", k.manage.transform));
        tutorial.Tutorial = Steps(tutorial, 19);
        Child(tutorial.Tutorial[1].transform, "hand", "spine");
        Open(k.manage);
        Engine.Step();
        Assert.True(TutorialRes4.isTutorial && tutorial.Tutorial[0].activeSelf);

        Tap(k[B4.Dish]);
        Assert.True(tutorial.Tutorial[1].activeSelf);
        // ClickPanSushi is called on the tutorial directly, not through a tap on the pan.
        tutorial.ClickPanSushi();
        Assert.Equal(2, TutorialRes4.CurrentStep);
        Engine.Run(3.1f);
        // While the rice cooks, the tutorial shows step 18.
        Assert.True(tutorial.Tutorial[18].activeSelf);
        Tap(k[B4.PanSushi]);
        Assert.True(tutorial.Tutorial[3].activeSelf);
        Tap(k[B4.Rice]);
        Assert.True(tutorial.Tutorial[5].activeSelf);
        Tap(k[B4.Tuna]);
        Tap(k.mat);
        Engine.Run(1.1f);
        Assert.True(tutorial.Tutorial[7].activeSelf);
        Tap(k.mat);
        Assert.Equal(1, k.plate.idFood);
        Tap(k.plate);
        Engine.Step();
        // Serving the roll ends the tutorial: the flag is cleared, the tutorial is destroyed, the
        // plate is hidden and TutorialDay1Res4 is saved.
        Assert.False(TutorialRes4.isTutorial || tutorial || k.plate.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDay1Res4"));

        Assert.Equal(1, PlayerPrefs.GetInt("OpenSalmon"));
        // OpenSalmon is already saved; after 6.5 seconds the upgrade star has been added under the
        // Salmon button.
        Engine.Run(6.5f);
        Assert.NotNull(k[B4.Salmon].transform.Find("starUpgrade(Clone)"));
    }

    [Fact]
    public void SeafoodDayOneTutorialEndsWhenTheFirstFishIsServed()
    {
        InstallDatabases();
        var k = SeafoodKitchen(191);
        Customer(k.manage, 0, 1, 0, 0);
        Child(k.fishPlate.transform, "Fish");
        var tutorial = SceneBuilder.Wire(Add<TutorialRestaurant1>("TutorialRestaurant1", k.manage.transform));
        tutorial.Tutorial = Steps(tutorial, 28);
        // The tutorial carries its own dish button under step 4, with a FishSpine child; the first
        // fish is served by tapping that button.
        var dish = Add<DragOrderFood5>("btnDish1", tutorial.Tutorial[4].transform);
        Child(dish.transform, "FishSpine");
        Open(k.manage);
        Engine.Step();
        Assert.True(TutorialRestaurant1.isTutorial && tutorial.Tutorial[0].activeSelf);

        Tap(k[B5.Fish]);
        Assert.True(tutorial.Tutorial[2].activeSelf);
        Engine.Run(3.1f);
        Assert.False(k.manage.Clock_Round[0].activeSelf);
        Tap(k[B5.PanFish]);
        Assert.True(tutorial.Tutorial[4].activeSelf && !k[B5.PanFish].MeatCompletel);
        Engine.Step();
        Tap(dish);
        Assert.False(TutorialRestaurant1.isTutorial || tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSeafoodDay1"));
        // Serving the first fish pays 6 and ends the tutorial with its key saved.
        Assert.Equal(6, GameSetting.Current_Coins);
    }

    [Fact]
    public void SushiOrdersKeepToTheDaysQuotasAndASoupOrderFillsItsSlot()
    {
        // Built without a kitchen: only sprites, ShowOrderSushi, IndexFood4 and a two-entry
        // MenuOrder are needed to create orders.
        Add<FoodManage4>("FoodManage4", null).spriteAtlas = new[] { new UnityEngine.U2D.SpriteAtlas() };
        var show = Add<ShowOrderSushi>("ShowOrderSushi", null);
        Add<IndexFood4>("IndexFood4", null);
        var order = Add<MenuOrder>("order", null, false);
        order.listFood = new[] { Add<UnityEngine.UI.Image>("0", order.transform), Add<UnityEngine.UI.Image>("1", order.transform) };
        foreach (var entry in order.listFood) entry.gameObject.AddComponent<SushiOrder>();
        Engine.Step();
        GameSetting.FoodID1 = 2;
        GameSetting.FoodID2 = 1;
        var idFood = new int[3];
        // With FoodID1 2 and FoodID2 1, order type 7 puts soup 33 in the first slot.
        show.CreateOrderSushi(order.gameObject, 7, null, idFood);
        Assert.Equal(33, idFood[0]);

        // Sushi 1 has already reached its maximum of 1, so the order becomes 9, and the live order
        // list comes back as the saved copy {1, 5}.
        IndexFood4.isCall = true;
        IndexFood4.maxSushi1 = IndexFood4.numSushi1 = 1;
        IndexFood4.maxSushi9 = 3;
        IndexFood4.listOrderFood = new System.Collections.Generic.List<int> { 1 };
        IndexFood4.listOrderFoodSave = new System.Collections.Generic.List<int> { 1, 5 };
        show.CreateOrderSushi(order.gameObject, 1, null, idFood);
        Assert.Equal(9, idFood[0]);
        Assert.Equal(new[] { 1, 5 }, IndexFood4.listOrderFood);
        Assert.Equal(0, IndexFood4.numSushi1 + IndexFood4.numSushi9);
    }

    [Fact]
    public void EachDrinkGoesToTheCustomerWhoHasWaitedLongest()
    {
        InstallDatabases();
        var k = SushiKitchen();
        // The customers waited 5, 1 and 3; the full cup and then its refill go to the 5 and the 3,
        // leaving the 1 still waiting.
        var first = Customer(k.manage, 5, 35, 0, 0);
        var last = Customer(k.manage, 1, 35, 0, 0);
        var middle = Customer(k.manage, 3, 35, 0, 0);
        Open(k.manage);
        Engine.Step();
        Tap(k.cup);
        Engine.Run(8.1f);
        Tap(k.cup);
        Assert.Equal("PlayerDone PlayerDone Player", first.tag + " " + middle.tag + " " + last.tag);
    }

    [Fact]
    public void GroceriesBeforeAnyRiceIsCookedPayEachRollWithItsRice()
    {
        InstallDatabases();
        // At level 137 no rice has been cooked and the Rice button is still hidden, yet the boost
        // pays for rice in each roll; the expected total is written as the item sums of both
        // customers' orders.
        var k = SushiKitchen(137);
        var first = Customer(k.manage, 0, 3, 34, 35);
        var second = Customer(k.manage, 0, 11, 0, 0);
        UIGamePlay.instance.food_cupcake.SetActive(false);
        UIGamePlay.instance.food_cupcake.AddComponent<MoveFoodCupCake>();
        var groceries = SceneBuilder.Wire(Add<BoostServeFast>("BoostServeFast", k.manage.transform));
        Open(k.manage);
        Engine.Step();
        Assert.False(k[B4.Rice].gameObject.activeInHierarchy);

        groceries.ClickUsed();
        Assert.Equal((5 + 6) + (7 + 3) + 4 + (5 + 6 + 1), GameSetting.Current_Coins);
        Assert.Equal("PlayerDone PlayerDone", first.tag + " " + second.tag);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(1, false)]
    public void RiceLeftInThePanBurnsLosingANoBurnLevelAndIsBinnedByATap(int isFinish, bool lost)
    {
        InstallDatabases();
        var k = SushiKitchen();
        GameSetting.isFinish = isFinish;
        Open(k.manage);
        Tap(k[B4.PanSushi]);
        Engine.Run(8.2f);
        Assert.True(k[B4.PanSushi].burn && GameSetting.hasBurn);
        Assert.Equal(lost, k.manage._gameLose.activeSelf);
        // Tapping the burnt pan bins it: hasBin is set, the burn is cleared, slot Meat0 is 0, and
        // after a step the smoke object is gone.
        Tap(k[B4.PanSushi]);
        Engine.Step();
        Assert.True(GameSetting.hasBin && !k[B4.PanSushi].burn && k.manage.SetState_Round_Pan["Meat0"] == 0);
        Assert.Null(k[B4.PanSushi].transform.Find("burnSmoke(Clone)"));
    }

    [Fact]
    public void AQuickSecondTapBinsTheMatAndLosesANoTrashLevel()
    {
        InstallDatabases();
        var k = SushiKitchen();
        // With isFinish 5, seaweed and then two quick taps on the mat bin the roll, reset the mat
        // to 0 and lose the level.
        GameSetting.isFinish = 5;
        Open(k.manage);
        Engine.Run(0.5f);
        Tap(k[B4.Seaweed], k.mat, k.mat);
        Assert.Equal(0, k.mat.state);
        Assert.True(k.manage._gameLose.activeSelf);
    }

    [Fact]
    public void ALobsterLeftOnThePanBurnsAndLosesANoBurnLevel()
    {
        InstallDatabases();
        var k = SeafoodKitchen();
        // With isFinish 8, a lobster left 9.2 seconds burns instead of completing, counts one
        // error and loses the level.
        GameSetting.isFinish = 8;
        Open(k.manage);
        Tap(k[B5.Shrimp]);
        Engine.Run(9.2f);
        Assert.True(k[B5.PanShrimp].burn && !k[B5.PanShrimp].SucsageComplete);
        Assert.Equal(1, GameSetting.numTypeError);
        Assert.True(k.manage._gameLose.activeSelf);
    }
}
