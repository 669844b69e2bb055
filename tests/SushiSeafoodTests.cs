using UnityEngine;
using Xunit;
using static SushiSeafoodScene;

/// <summary>The sushi (scene 13) and seafood (scene 17) kitchens.</summary>
public class SushiSeafoodTests : GameTest
{
    [Fact]
    public void SushiKitchenCooksRollsAndServesAtTheUpgradePrices()
    {
        InstallDatabases();
        var k = SushiKitchen();
        var customer = Customer(k.manage, 0, 16, 34, 35);
        k.manage.transform.parent.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal(35, k.cup.idFood);

        Tap(k.pan);
        Assert.True(k.manage.Clock_Round[0].activeSelf);
        Engine.Run(3.1f);
        Assert.True(k.pan.RiceCompletel);
        Tap(k.pan);
        Assert.True(k.mat.riceCook[0].activeSelf);
        Assert.Equal(0, k.manage.SetState_Round_Pan["Meat0"]);

        Tap(k.dish);
        Assert.True(k.plate.gameObject.activeSelf);
        foreach (var b in new[] { k.rice, k.seaweed, k.salmon, k.avocado }) Tap(b);
        Assert.Equal(11, k.mat.state);
        Tap(k.mat);
        Engine.Run(1.1f);
        Tap(k.mat);
        Assert.Equal(8, k.plate.idFood);
        Assert.Equal(0, k.mat.state);
        Tap(k.wasabi);
        Assert.Equal(16, k.plate.idFood);

        Tap(k.soup);
        Engine.Run(4.1f);
        Assert.Equal(33, k.bowl.idFood);
        Tap(k.onion);
        Assert.Equal(34, k.bowl.idFood);

        foreach (var dish in new Component[] { k.plate, k.bowl, k.cup })
        {
            Tap(dish);
            Engine.Step();
        }
        Assert.Equal(17 + 10 + 4, GameSetting.Current_Coins);
        Assert.False(k.bowl.gameObject.activeSelf);
        Assert.Equal("PlayerDone", customer.tag);
        Assert.Equal(0, k.cup.idFood);
        Engine.Run(8.1f);
        Assert.Equal(35, k.cup.idFood);

        k.menu.SendMessage("OnMouseDown");
        Assert.True(k.menuPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        k.menu.SendMessage("OnMouseUp");
        Assert.False(k.menuPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
    [Fact]
    public void SeafoodKitchenCooksGarnishesAndServesAtTheUpgradePrices()
    {
        InstallDatabases();
        var k = SeafoodKitchen();
        var first = Customer(k.manage, 0, 4, 8, 9);
        var second = Customer(k.manage, 0, 10, 0, 0);
        k.manage.transform.parent.gameObject.SetActive(true);
        Tap(k.fish);
        Tap(k.shrimp);
        Tap(k.soup);
        Engine.Run(4.1f);
        Assert.Equal(9, k.glass.idFood);
        Assert.True(k.panFish.MeatCompletel && k.panShrimp.SucsageComplete);

        Tap(k.panFish);
        Tap(k.lemon);
        Tap(k.sauceFish);
        Assert.Equal(4, k.fishPlate.idFood);
        Tap(k.panShrimp);
        Tap(k.lettuce);
        Tap(k.sauceLobster);
        Assert.Equal(8, k.lobsterPlate.idFood);
        Tap(k.machine);
        Assert.Equal(10, k.bowl.idFood);
        Assert.False(k.manage.Clock_Round[0].activeSelf);

        foreach (var dish in new Component[] { k.fishPlate, k.lobsterPlate, k.glass, k.bowl })
        {
            Tap(dish);
            Engine.Step();
        }
        Assert.Equal(9 + 12 + 3 + 5, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", first.tag);
        Assert.Equal("PlayerDone", second.tag);
        Assert.False(k.bowl.gameObject.activeSelf);
        Assert.True(k.manage.ClockCoke.activeSelf);
        Engine.Run(2.1f);
        Assert.Equal(9, k.glass.idFood);
    }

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
        k.salmon.gameObject.AddComponent<AnimationNewMaterial4>();
        var tutorial = SceneBuilder.Wire(Add<TutorialRes4>("TutorialRes4", k.manage.transform));
        tutorial.Tutorial = Steps(tutorial, 19);
        Child(tutorial.Tutorial[1].transform, "hand", "spine");
        k.manage.transform.parent.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(TutorialRes4.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);

        Tap(k.dish);
        Assert.True(tutorial.Tutorial[1].activeSelf);
        tutorial.ClickPanSushi();
        Assert.Equal(2, TutorialRes4.CurrentStep);
        Engine.Run(3.1f);
        Assert.True(tutorial.Tutorial[18].activeSelf);
        Tap(k.pan);
        Assert.True(tutorial.Tutorial[3].activeSelf);
        Tap(k.rice);
        Assert.True(tutorial.Tutorial[5].activeSelf);
        Tap(k.tuna);
        Tap(k.mat);
        Engine.Run(1.1f);
        Assert.True(tutorial.Tutorial[7].activeSelf);
        Tap(k.mat);
        Assert.Equal(1, k.plate.idFood);
        Tap(k.plate);
        Engine.Step();
        Assert.False(TutorialRes4.isTutorial);
        Assert.False(tutorial);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDay1Res4"));
        Assert.False(k.plate.gameObject.activeSelf);

        Assert.Equal(1, PlayerPrefs.GetInt("OpenSalmon"));
        Engine.Run(6.5f);
        Assert.NotNull(k.salmon.transform.Find("starUpgrade(Clone)"));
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
        var dish = Add<DragOrderFood5>("btnDish1", tutorial.Tutorial[4].transform);
        Child(dish.transform, "FishSpine");
        k.manage.transform.parent.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(TutorialRestaurant1.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);

        Tap(k.fish);
        Assert.True(tutorial.Tutorial[2].activeSelf);
        Engine.Run(3.1f);
        Assert.False(k.manage.Clock_Round[0].activeSelf);
        Tap(k.panFish);
        Assert.True(tutorial.Tutorial[4].activeSelf);
        Assert.False(k.panFish.MeatCompletel);
        Engine.Step();
        Tap(dish);
        Assert.False(TutorialRestaurant1.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSeafoodDay1"));
        Assert.Equal(6, GameSetting.Current_Coins);
    }
    [Fact]
    public void SushiOrdersKeepToTheDaysQuotasAndASoupOrderFillsItsSlot()
    {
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
        show.CreateOrderSushi(order.gameObject, 7, null, idFood);
        Assert.Equal(33, idFood[0]);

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
        var first = Customer(k.manage, 5, 35, 0, 0);
        var last = Customer(k.manage, 1, 35, 0, 0);
        var middle = Customer(k.manage, 3, 35, 0, 0);
        k.manage.transform.parent.gameObject.SetActive(true);
        Engine.Step();
        Tap(k.cup);
        Engine.Run(8.1f);
        Tap(k.cup);
        Assert.Equal("PlayerDone", first.tag);
        Assert.Equal("PlayerDone", middle.tag);
        Assert.Equal("Player", last.tag);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(1, false)]
    public void RiceLeftInThePanBurnsLosingANoBurnLevelAndIsBinnedByATap(int isFinish, bool lost)
    {
        InstallDatabases();
        var k = SushiKitchen();
        GameSetting.isFinish = isFinish;
        k.manage.transform.parent.gameObject.SetActive(true);
        Tap(k.pan);
        Engine.Run(8.2f);
        Assert.True(k.pan.burn && GameSetting.hasBurn);
        Assert.Equal(lost, k.manage._gameLose.activeSelf);
        Tap(k.pan);
        Engine.Step();
        Assert.False(k.pan.burn);
        Assert.True(GameSetting.hasBin);
        Assert.Equal(0, k.manage.SetState_Round_Pan["Meat0"]);
        Assert.Null(k.pan.transform.Find("burnSmoke(Clone)"));
    }

    [Fact]
    public void AQuickSecondTapBinsTheMatAndLosesANoTrashLevel()
    {
        InstallDatabases();
        var k = SushiKitchen();
        GameSetting.isFinish = 5;
        k.manage.transform.parent.gameObject.SetActive(true);
        Engine.Run(0.5f);
        Tap(k.rice);
        Tap(k.mat);
        Tap(k.mat);
        Assert.Equal(0, k.mat.state);
        Assert.True(k.manage._gameLose.activeSelf);
    }
}
