/*
 * Plays the deli and pizza kitchens from DeliPizzaScene by tapping Panel children by name and
 * checking food ids, state maps, coins, customer tags and tutorial steps. Play builds a kitchen at
 * a fixed level, opens it and steps once, so stations have started before the first tap. Customers
 * come from Customer with the waited time and order ids; a tag of "PlayerDone" marks a served
 * customer and "Player" one still waiting. The tutorial tests build their own kitchens so that
 * they can add a guest or a tutorial before Open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static DeliPizzaScene;

/// <summary>The deli (scene 11) and pizza (scene 15) kitchens and their first-day tutorials.</summary>
public class DeliPizzaTests : GameTest
{
    /// <summary>
    /// Presses the Panel child with this name through EventSystem.Press.
    /// </summary>
    static void Tap(string name) => EventSystem.Press(Find(name));

    /// <summary>
    /// Deli uses level 105, and pizza uses level 170 with the given number of ovens.
    /// </summary>
    static GameManage Play(bool deli, int ovens = 1)
    {
        InstallDatabases();
        GameSetting.FoodID1 = 3;
        var m = deli ? Deli(105) : Pizza(170, ovens);
        Open(m);
        Engine.Step();
        return m;
    }

    [Fact]
    public void DeliBakesBreadAndDonutsFillsSoupAndSodaAndServingPaysTheUpgradePrices()
    {
        var m = Play(true);
        // The deli's soda id is 9, and the soup slots hold 10 once filled.
        Assert.Equal(9, Find("Coke").GetComponent<DragOrderFood7>().idFood);
        Tap("Bun"); Tap("Donut"); Tap("Soup"); Tap("SoupMachine");
        // The soup machine's state is 1 while it runs, and the first pan's clock is showing.
        Assert.Equal(1, m.StateMachine["Machine"]);
        Assert.True(m.Clock_Round[0].activeSelf);
        Engine.Run(10.1f);
        // After 10.1 s the bun is done on Pan0.
        Assert.True(m.Round_Pan[0].GetComponent<DragButton7>().MeatCompletel);
        Assert.Equal(10, m.Fried[0].GetComponent<DragOrderFood7>().idFood);

        // Taking the bun from Pan0 resets its state to 0, and each ingredient raises the sandwich
        // id on Dish0: meat gives 1, salad and cheese 4, tomato 7. The donut dish holds 8.
        Tap("Pan0");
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

        // One customer orders the sandwich (7), donut (8) and soup (10) built above, and another
        // orders a soda.
        var sandwich = Customer(m, 1, 7, 8, 10);
        var soda = Customer(m, 1, 9);
        Tap("Dish0"); Tap("DonutDish"); Tap("Soup0"); Tap("Coke");
        // Bun 5 + meat 5 + salad, cheese, tomato 2 each; donut 5; soup 3; soda 3 (UpgradeSubway rank 1).
        Assert.Equal(27, GameSetting.Current_Coins);
        // The soda customer is done at once. The emptied dish image is hidden, and the soda clock
        // starts refilling.
        Assert.Equal("PlayerDone", soda.tag);
        Assert.False(m.Bugger[0].gameObject.activeSelf);
        Assert.True(m.ClockCoke.activeSelf);
        Engine.Run(1);
        Assert.True(sandwich.isOrderDone);
    }

    [Fact]
    public void PizzaBakesInTheFirstFreeOvenServesFromTheOvenOrParksItAndTheMenuPausesTime()
    {
        PlayerPrefs.SetInt("TutorialPepperoni", 1);
        var m = Play(false, 2);
        // The tests wait 0.3 s before the first pizza taps and 0.35 s between pizzas.
        Engine.Run(0.3f);
        // The first pizza has sauce and mozarella, the second only sauce. The table's sauce layer
        // is off again after each pizza goes to an oven.
        Tap("BunPizza"); Tap("Sauce"); Tap("Mozarella"); Tap("Table");
        Engine.Run(0.35f);
        Tap("BunPizza"); Tap("Sauce"); Tap("Table");
        Engine.Run(0.35f);
        Assert.False(m.ListDish_Bugger[0].GetComponent<TablePizza>().Sauce.activeSelf);
        Tap("Chicken");
        Tap("ChickenMachine");
        Assert.Equal(1, m.StateMachine["Machine"]);
        Engine.Run(10);
        // Each pizza bakes in the first free oven: oven 0 holds id 3, oven 1 holds id 1.
        Assert.Equal(3, m.Square_Pan[0].GetComponent<DragOrderFood6>().idFood);
        Assert.Equal(1, m.Square_Pan[1].GetComponent<DragOrderFood6>().idFood);

        var first = Customer(m, 1, 3);
        // Oven 0's pizza goes straight to the waiting customer. Oven 1's pizza has no taker, so it
        // is parked on dish 0 with id 1; both ovens are then empty.
        Tap("Oven0");
        Assert.Equal("PlayerDone", first.tag);
        Assert.Equal(0, m.SetState_Square_Pan["Sausage0"]);
        Tap("Oven1");
        Assert.Equal(1, m.ListDish_Hotdog[0].GetComponent<DragOrderFood6>().idFood);
        Assert.Equal(0, m.SetState_Square_Pan["Sausage1"]);

        // The second customer takes the parked pizza from the dish, a soda (13) and the fried
        // chicken from Fried0.
        var second = Customer(m, 1, 1, 13, 14);
        Tap("Dish0"); Tap("Coke"); Tap("Fried0");
        // Pizza 3: sauce 2 + base 5 + mozarella 2; pizza 1: 7; soda 3; chicken 5 (UpgradePizza rank 1).
        Assert.Equal(24, GameSetting.Current_Coins);
        Assert.Equal("PlayerDone", second.tag);

        var menu = Add<MenuPizza>("Menu", Root.transform);
        var recipes = Panels(6);
        SceneBuilder.Set(menu, "ListPizza", recipes);
        var panel = SceneBuilder.Wire(menu).transform.Find("panelMenu").gameObject;
        Engine.Step();
        // Holding the menu sets Time.timeScale to 0 and shows panelMenu, and releasing it restores
        // 1 and hides it. At this level recipe 4 is expected shown and recipe 5 hidden.
        menu.SendMessage("OnMouseDown");
        Assert.Equal(0, Time.timeScale);
        Assert.True(panel.activeSelf);
        menu.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(panel.activeSelf);
        Assert.True(recipes[4].activeSelf);
        Assert.False(recipes[5].activeSelf);
    }

    /// <summary>
    /// Makes n active step panels for tutorials and menus.
    /// </summary>
    static GameObject[] Panels(int n) => System.Array.ConvertAll(new int[n], i => new GameObject("step"));

    [Fact]
    public void DeliFirstDayTutorialWalksTheFirstSandwichToItsCustomerOnce()
    {
        InstallDatabases();
        // Level 101 with a single customer.
        GameSetting.FoodID1 = 1; GameSetting.NUM_FOOD = 2; GameSetting.CUS_NUM = 1;
        var m = Deli(101);
        var guest = Guest(m);
        m.Customers = new[] { guest.gameObject };
        m.Seats = new[] { guest._target };
        var bubble = Prefab<MenuOrder>(typeof(SubwayOrder));
        bubble.GetComponent<MenuOrder>().listFood = new[] { bubble.GetComponent<UnityEngine.UI.Image>() };
        Find("FoodManager7").GetComponent<FoodManager7>().List_Food_Order = new[] { bubble };
        var tutorial = Add<TutorialRes7>("TutorialRes7", m.transform);
        tutorial.Tutorial = Panels(11);
        tutorial.handB3 = Find("Meat");
        tutorial.handB10 = Find("Salad");
        // The fixed random seed makes the guest's order come out as 2, 0, 0.
        Random.InitState(1);
        Open(m);
        // After Open, the tutorial is expected at step 0.
        Engine.Run(0.04f);
        Assert.True(tutorial.Tutorial[0].activeSelf);
        Assert.Equal(new[] { 2, 0, 0 }, guest.idFood);

        // The steps go 1 on the bun, 2 when it is baked, 3 on the pan and 10 on the meat. Salad
        // then shows panel 4, and serving Dish0 ends the tutorial.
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
        Tap("Dish0");
        // The end hides the tutorial and stores TutorialSubwayDay1 and TutorialSalad7 as 1.
        Assert.False(TutorialRes7.isTutorial);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSubwayDay1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialSalad7"));
        Assert.Equal("PlayerDone", guest.tag);

        // A second tutorial object turns itself off once those flags are stored.
        var again = Add<TutorialRes7>("TutorialRes7", m.transform);
        Engine.Step();
        Assert.False(again.gameObject.activeSelf);
    }

    [Fact]
    public void PizzaFirstDayTutorialComesWithTheKitchenAndEndsOnce()
    {
        InstallDatabases();
        GameSetting.FoodID1 = 1;
        var m = Pizza(161, 1);
        var prefab = Prefab<TutorialRes6>();
        // FoodManager6 instantiates this tutorial prefab under Panel after Open; the test finds it
        // after 0.4 s.
        Find("FoodManager6").GetComponent<FoodManager6>().tutorialGamePlay = prefab;
        prefab.GetComponent<TutorialRes6>().Tutorial = Panels(12);
        prefab.GetComponent<TutorialRes6>().handB1 = Find("Oven0");
        Open(m);
        Engine.Run(0.4f);
        var tutorial = Object.FindObjectOfType<TutorialRes6>();
        Assert.Equal(m.transform, tutorial.transform.parent);
        Assert.True(tutorial.Tutorial[0].activeSelf);

        // The steps go 1 on the base, 2 on the sauce and 3 once the pizza reaches the oven, then 4
        // after 7 s of baking.
        Tap("BunPizza");
        Assert.Equal(1, TutorialRes6.CurrentStep);
        Tap("Sauce");
        Assert.Equal(2, TutorialRes6.CurrentStep);
        Tap("Table");
        Engine.Run(0.35f);
        Assert.Equal(3, TutorialRes6.CurrentStep);
        Engine.Run(7);
        Assert.Equal(4, TutorialRes6.CurrentStep);
        var guest = Customer(m, 0, 1);
        // Serving from oven 0 to a guest who waited 0 shows panel 7 and empties the oven.
        Tap("Oven0");
        Assert.True(tutorial.Tutorial[7].activeSelf);
        Assert.False(m.Sausage[0].gameObject.activeSelf);
        Assert.Equal("PlayerDone", guest.tag);

        // Finishing stores TutorialPizzaDay1 and TutorialChicken, and a new copy of the prefab
        // then turns itself off.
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
        var m = Play(deli);
        int soda = deli ? 9 : 13;
        // With waits of 50, 2 and 3, the first soda goes to a (50). After the 10.1 s refill the
        // next soda goes to c (3), which leaves b (2) waiting.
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
        var m = Play(deli);
        // The test sets isFinish to 4, the case the test name calls a no-burn level.
        GameSetting.isFinish = 4;
        if (deli) Tap("Bun");
        else { Engine.Run(0.3f); Tap("BunPizza"); Tap("Sauce"); Tap("Table"); }
        // The deli bun and the pizza are left to burn, which sets hasBurn and
        // AchievementControl.isBurn and shows the lose panel.
        Engine.Run(deli ? 30.2f : 27.6f);
        Assert.True(GameSetting.hasBurn);
        Assert.True(AchievementControl.isBurn);
        Assert.True(m._gameLose.activeSelf);
        // Tapping the burnt pan or oven sets hasBin, clears hasBurn, hides the food and resets the
        // slot's state to 0.
        EventSystem.Press(deli ? m.Round_Pan[0] : m.Square_Pan[0]);
        Assert.True(GameSetting.hasBin);
        Assert.False(GameSetting.hasBurn);
        Assert.False((deli ? m.Meat[0] : m.Sausage[0]).gameObject.activeSelf);
        Assert.Equal(0, deli ? m.SetState_Round_Pan["Meat0"] : m.SetState_Square_Pan["Sausage0"]);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AQuickSecondTapBinsFoodNobodyWants(bool deli)
    {
        var m = Play(deli);
        GameSetting.isFinish = 5;
        // With no customer, a quick second tap on the served food bins it: Dish0 twice in the
        // deli, Table twice for pizza.
        if (deli) { Tap("Bun"); Engine.Run(10.1f); Tap("Pan0"); Tap("Meat"); Tap("Dish0"); Tap("Dish0"); }
        else { Engine.Run(0.3f); Tap("BunPizza"); Tap("Sauce"); Tap("Table"); Tap("Table"); Engine.Run(0.4f); }
        // Binning resets Bugger0's state to 0 and hides its image; the deli dish id or pizza oven
        // state also drops to 0.
        Assert.Equal(0, m.SetState_ListDish_Bugger["Bugger0"]);
        Assert.False(m.Bugger[0].gameObject.activeSelf);
        Assert.Equal(0, deli ? m.ListDish_Bugger[0].GetComponent<DragOrderFood7>().idFood : m.SetState_Square_Pan["Sausage0"]);
        // The first bin ever shows the trash hint (paused); a pizza binned on a no-trash level loses.
        Assert.Equal(deli, TutorialTrash.isTutorial);
        Assert.Equal(!deli, m._gameLose.activeSelf);
    }
}
