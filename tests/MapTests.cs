using System;
using GameSupport;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    public MapTests()
    {
        InstallDatabases();
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
        PlayerPrefs.SetInt("Levels", 3);
        GameSetting.idRestaurant = 1;
        LoadData.fromUgrade = false;
    }

    [Fact]
    public void EnteringTheMapShowsTheFirstPopupThatAppliesElseTheLevelToPlay()
    {
        PlayerPrefs.SetInt("ShowDaily", 1);
        var data = MapScene.Build();
        Engine.Run(1.5f);
        Assert.True(data._dailyBonus.gameObject.activeSelf);
        Assert.False(CanvasPopupMap.intance.levelScreen.activeSelf);

        Engine.Reset();
        InstallDatabases();
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
        PlayerPrefs.SetInt("Levels", 3);
        LoadData.fromUgrade = true;
        LoadData.levelScroll = 2;
        GameSetting.Num_Levels = 2;
        MapScene.Build();
        Engine.Run(1.5f);
        Assert.True(CanvasPopupMap.intance.levelScreen.activeSelf);
        Assert.Equal(2, GameSetting.Num_Levels);
        Assert.Equal(13, GameSetting.isFinish);
        Assert.Equal(90, GameSetting.TIME_LEVEL);
    }
}
