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
}
