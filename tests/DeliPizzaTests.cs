using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static DeliPizzaScene;

/// <summary>The deli (scene 11) and pizza (scene 15) kitchens and their first-day tutorials.</summary>
public class DeliPizzaTests : GameTest
{
    static void Tap(string name) => EventSystem.Press(Find(name));

    static GameManage Deli()
    {
        InstallDatabases();
        GameSetting.Round_Pan_Num = 1; GameSetting.Dish_Bugger_Num = 1; GameSetting.Square_Pan_Num = 1; GameSetting.Dish_Hotdog_Num = 1;
        GameSetting.Bun7Up = GameSetting.Meat7Up = GameSetting.Salad7Up = GameSetting.Cheese7Up = GameSetting.Tomato7Up = 1;
        GameSetting.Donut7Up = GameSetting.Soda7Up = GameSetting.Soup7Up = GameSetting.MachineSoda7Up = GameSetting.MachineSoup7Up = 1;
        var m = DeliPizzaScene.Deli(105);
        Open(m);
        Engine.Step();
        return m;
    }

    static GameManage Pizza(int level = 170)
    {
        InstallDatabases();
        GameSetting.Round_Pan_Num = 0; GameSetting.Dish_Bugger_Num = 1; GameSetting.Square_Pan_Num = 2; GameSetting.Dish_Hotdog_Num = 1;
        GameSetting.SauceUp = GameSetting.MozarellaUp = GameSetting.PeppersUp = GameSetting.MushroomsUp = GameSetting.PepperoniUp = 1;
        GameSetting.BunPizzaUp = GameSetting.ChickenUp = GameSetting.ChickenMachineUp = GameSetting.SodaPizzaUp = GameSetting.MSodaPizzaUp = 1;
        GameSetting.FoodID1 = 3; GameSetting.FoodID2 = 1;
        var m = DeliPizzaScene.Pizza(level);
        Open(m);
        Engine.Step();
        return m;
    }

    [Fact]
    public void DeliBakesBreadAndDonutsFillsSoupAndSodaAndServingPaysTheUpgradePrices()
    {
        var m = Deli();
        Assert.Equal(10, GameSetting.TimeBun7);
        Assert.Equal(9, Find("Coke").GetComponent<DragOrderFood7>().idFood);
        Tap("Bun"); Tap("Donut"); Tap("Soup");
        Assert.Equal(1, m.SetState_Round_Pan["Meat0"]);
        Assert.True(m.Clock_Round[0].activeSelf);
        Engine.Run(10.1f);
        Assert.True(m.Round_Pan[0].GetComponent<DragButton7>().MeatCompletel);
        Assert.Equal(10, m.Fried[0].GetComponent<DragOrderFood7>().idFood);
        Assert.True(m.Fried[0].activeSelf);

        Tap("Pan0");
        Assert.Equal(1, m.SetState_ListDish_Bugger["Bugger0"]);
        Assert.Equal(0, m.SetState_Round_Pan["Meat0"]);
        var dish = m.ListDish_Bugger[0].GetComponent<DragOrderFood7>();
        Tap("Meat");
        Assert.Equal(1, dish.idFood);
        Tap("Salad"); Tap("Cheese");
        Assert.Equal(4, dish.idFood);
        Tap("Tomato");
        Assert.Equal(7, dish.idFood);
        Tap("DonutPan");
        Assert.Equal(8, m.ListDish_Hotdog[0].GetComponent<DragOrderFood7>().idFood);

        var sandwich = Customer(m, 1, 7, 8, 10);
        var soda = Customer(m, 1, 9);
        Tap("Dish0"); Tap("DonutDish"); Tap("Soup0"); Tap("Coke");
        // Bun 5 + meat 5 + salad, cheese, tomato 2 each; donut 5; soup 3; soda 3.
        Assert.Equal(27, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", sandwich.tag);
        Assert.Equal("PlayerDone", soda.tag);
        Assert.False(m.Bugger[0].gameObject.activeSelf);
        Assert.Equal(0, m.SetState_ListDish_Bugger["Bugger0"]);
        Assert.False(m.Fried[0].activeSelf);
        Assert.True(m.ClockCoke.activeSelf);
        Engine.Run(1);
        Assert.True(sandwich.isOrderDone);
    }

    [Fact]
    public void PizzaBakesInTheFirstFreeOvenServesFromTheOvenOrParksItAndTheMenuPausesTime()
    {
        PlayerPrefs.SetInt("TutorialPepperoni", 1);
        var m = Pizza();
        Assert.Equal(6, GameSetting.TimePizzaMachine);
        Engine.Run(0.3f);
        Tap("BunPizza"); Tap("Sauce"); Tap("Mozarella");
        Assert.True(m.ListDish_Bugger[0].GetComponent<TablePizza>().Mozarella.activeSelf);
        Assert.Equal(2, m.SetState_ListDish_Bugger["Bugger0"]);
        Tap("Table");
        Engine.Run(0.35f);
        Assert.Equal(1, m.SetState_Square_Pan["Sausage0"]);
        Assert.False(m.ListDish_Bugger[0].GetComponent<TablePizza>().Sauce.activeSelf);
        Tap("BunPizza"); Tap("Sauce");
        Tap("Table");
        Engine.Run(0.35f);
        Assert.Equal(1, m.SetState_Square_Pan["Sausage1"]);
        Tap("Chicken");
        Engine.Run(10);
        Assert.Equal(3, m.Square_Pan[0].GetComponent<DragOrderFood6>().idFood);
        Assert.Equal(1, m.Square_Pan[1].GetComponent<DragOrderFood6>().idFood);
        Assert.Equal(14, m.Fried[0].GetComponent<DragOrderFood6>().idFood);

        var first = Customer(m, 1, 3);
        Tap("Oven0");
        Assert.Equal(9, GameSetting.Current_Coins);
        Assert.Equal(0, m.SetState_Square_Pan["Sausage0"]);
        Assert.Equal("PlayerDone", first.tag);
        Tap("Oven1");
        Assert.Equal(1, m.ListDish_Hotdog[0].GetComponent<DragOrderFood6>().idFood);
        Assert.True(m.Hotdog[0].GetComponent<PizzaOrder>().Sauce.gameObject.activeSelf);
        Assert.Equal(0, m.SetState_Square_Pan["Sausage1"]);

        var second = Customer(m, 1, 1, 13, 14);
        Tap("Dish0"); Tap("Coke"); Tap("Fried0");
        // Pizza 3: sauce 2 + base 5 + mozarella 2; pizza 1: 7; soda 3; chicken 5.
        Assert.Equal(24, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", second.tag);
        Assert.Equal(0, m.SetState_ListDish_Hotdog["Hotdog0"]);

        var menu = Add<MenuPizza>("Menu", Root.transform);
        SceneBuilder.Set(menu, "ListPizza", new[] { new GameObject("p1"), new GameObject("p2"), new GameObject("p3"), new GameObject("p4"), new GameObject("p5"), new GameObject("p6") });
        SceneBuilder.Wire(menu);
        Engine.Step();
        menu.SendMessage("OnMouseDown");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Root.transform.Find("Menu/panelMenu").gameObject.activeSelf);
        menu.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Root.transform.Find("Menu/panelMenu").gameObject.activeSelf);
        Assert.False(GameObject.Find("p6"));
    }

    static GameObject[] Panels(int n)
    {
        var panels = new GameObject[n];
        for (int i = 0; i < n; i++) panels[i] = new GameObject("step" + i);
        return panels;
    }

    [Fact]
    public void DeliFirstDayTutorialWalksTheFirstSandwichToItsCustomerOnce()
    {
        InstallDatabases();
        GameSetting.Round_Pan_Num = 1; GameSetting.Dish_Bugger_Num = 1; GameSetting.Square_Pan_Num = 1; GameSetting.Dish_Hotdog_Num = 1;
        GameSetting.FoodID1 = 1; GameSetting.NUM_FOOD = 2; GameSetting.CUS_NUM = 1;
        var m = DeliPizzaScene.Deli(101);
        var guest = Guest(m);
        m.Customers = new[] { guest.gameObject };
        m.Seats = new[] { guest._target };
        var bubble = Prefab<MenuOrder>();
        bubble.GetComponent<MenuOrder>().listFood = new[] { bubble.GetComponent<UnityEngine.UI.Image>() };
        SceneBuilder.Wire(bubble.AddComponent<SubwayOrder>());
        Find("FoodManager7").GetComponent<FoodManager7>().List_Food_Order = new[] { bubble };
        var tutorial = Add<TutorialRes7>("TutorialRes7", m.transform);
        tutorial.Tutorial = Panels(11);
        tutorial.handB3 = Find("Meat");
        tutorial.handB10 = Find("Salad");
        Random.InitState(1);
        Open(m);
        Engine.Step();
        Assert.True(TutorialRes7.isTutorial);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        Engine.Step();
        Assert.Equal(new[] { 2, 0, 0 }, guest.idFood);

        Tap("Bun");
        Assert.Equal(1, TutorialRes7.CurrentStep);
        Engine.Run(10.1f);
        Assert.Equal(2, TutorialRes7.CurrentStep);
        Tap("Pan0");
        Assert.Equal(3, TutorialRes7.CurrentStep);
        Tap("Meat");
        Assert.Equal(10, TutorialRes7.CurrentStep);
        Tap("Salad");
        Assert.True(tutorial.Tutorial[4].activeSelf);
        Assert.False(tutorial.Tutorial[10].activeSelf);
        Tap("Dish0");
        Assert.False(TutorialRes7.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSubwayDay1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSalad7"));
        Assert.Equal("PlayerDone", guest.tag);

        var again = Add<TutorialRes7>("TutorialRes7", m.transform);
        Engine.Step();
        Assert.False(again.gameObject.activeSelf);
        Assert.False(TutorialRes7.isTutorial);
    }

    [Fact]
    public void PizzaFirstDayTutorialComesWithTheKitchenAndEndsOnce()
    {
        InstallDatabases();
        GameSetting.Dish_Bugger_Num = 1; GameSetting.Square_Pan_Num = 1; GameSetting.Dish_Hotdog_Num = 1; GameSetting.FoodID1 = 1;
        var m = DeliPizzaScene.Pizza(161);
        var food = Find("FoodManager6").GetComponent<FoodManager6>();
        var prefab = Prefab<TutorialRes6>();
        food.tutorialGamePlay = prefab;
        prefab.GetComponent<TutorialRes6>().Tutorial = Panels(12);
        prefab.GetComponent<TutorialRes6>().handB1 = Find("Oven0");
        Open(m);
        Engine.Run(0.4f);
        var tutorial = Object.FindObjectOfType<TutorialRes6>();
        Assert.True(TutorialRes6.isTutorial);
        Assert.Equal(0, TutorialRes6.CurrentStep);
        Assert.Equal(m.transform, tutorial.transform.parent);

        Tap("BunPizza");
        Assert.Equal(1, TutorialRes6.CurrentStep);
        Tap("Sauce");
        Assert.Equal(2, TutorialRes6.CurrentStep);
        Tap("Table");
        Engine.Run(0.35f);
        Assert.Equal(3, TutorialRes6.CurrentStep);
        Engine.Run(7);
        Assert.Equal(4, TutorialRes6.CurrentStep);
        Assert.Equal(1, m.Square_Pan[0].GetComponent<DragOrderFood6>().idFood);
        var guest = Customer(m, 0, 1);
        Tap("Oven0");
        Assert.Equal(7, TutorialRes6.CurrentStep);
        Assert.True(tutorial.Tutorial[7].activeSelf);
        Assert.False(m.Sausage[0].gameObject.activeSelf);
        Assert.Equal("PlayerDone", guest.tag);

        tutorial.FinishTutorialDay1();
        Assert.False(TutorialRes6.isTutorial);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialPizzaDay1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialChicken"));
        var again = Object.Instantiate(prefab);
        Engine.Step();
        Assert.False(again.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void EachServeGoesToTheCustomerWhoHasWaitedLongest(bool deli)
    {
        var m = deli ? Deli() : Pizza();
        int soda = deli ? 9 : 13;
        var a = Customer(m, 50, soda);
        var b = Customer(m, 2, soda);
        var c = Customer(m, 3, soda);
        Tap("Coke");
        Assert.Equal("PlayerDone", a.tag);
        Engine.Run(10.1f);
        Tap("Coke");
        Assert.Equal("PlayerDone", c.tag);
        Assert.Equal("Player", b.tag);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FoodBurnsOnANoBurnLevelAndATapBinsIt(bool deli)
    {
        var m = deli ? Deli() : Pizza();
        GameSetting.isFinish = 4;
        if (deli) Tap("Bun");
        else { Engine.Run(0.3f); Tap("BunPizza"); Tap("Sauce"); Tap("Table"); }
        Engine.Run(deli ? 30.2f : 26.6f);
        var pan = deli ? m.Round_Pan[0] : m.Square_Pan[0];
        Assert.True(GameSetting.hasBurn);
        Assert.True(AchievementControl.isBurn);
        Assert.True(m._gameLose.activeSelf);
        Assert.Equal(deli ? 0 : -1, pan.GetComponent<DragOrderFood6>()?.idFood ?? 0);
        EventSystem.Press(pan);
        Assert.True(GameSetting.hasBin);
        Assert.False(GameSetting.hasBurn);
        Assert.False((deli ? m.Meat[0] : m.Sausage[0]).gameObject.activeSelf);
        Assert.Equal(0, deli ? m.SetState_Round_Pan["Meat0"] : m.SetState_Square_Pan["Sausage0"]);
    }
}
