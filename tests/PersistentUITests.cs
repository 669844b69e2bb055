/*
 * Exercises UI pieces built by UIManager, SoundManager and UIRewardSushi: a message box, a loading
 * indicator, a gift box, the button click sound and the sushi reward screen. The constructor
 * builds the loading scene and a Canvas and steps once, so each test starts with
 * UIManager.Instance ready and the canvas as a parent. Checks like Assert.False(box) rely on
 * Unity's bool conversion, which is false once the object has been destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PersistentUITests : GameTest
{
    readonly Transform canvas;

    public PersistentUITests()
    {
        SceneBuilder.BuildLoadingScene();
        canvas = new GameObject("Canvas").transform;
        Engine.Step();
    }

    [Fact]
    public void MessageBoxButtonsCallBackAndCloseTheBox()
    {
        var box = UIManager.Instance.CreateUIMsgBox(canvas);
        int yes = 0;
        // With true the No button is hidden, and 9 becomes the box canvas's sorting order.
        box.Init(new UIMessageBox.MsgBoxData { msg = "Sure?", txtYes = "Yes", chooseYes = () => yes++ }, true, 9);
        Engine.Step();

        Assert.False(box.btnNo.gameObject.activeSelf);
        Assert.Equal(9, box.canvas.sortingOrder);
        box.btnYes.onClick.Invoke();
        // Half a second lets the box close after the Yes callback runs; by then it has been
        // destroyed.
        Engine.Run(0.5f);

        Assert.Equal(1, yes);
        Assert.False(box);
    }

    [Fact]
    public void LoadingIndicatorTimesOutAfterFifteenSeconds()
    {
        int timeouts = 0;
        // The callback has not fired at 14.5 seconds and has fired by 15.5, after which the
        // indicator is gone.
        var indicator = UIManager.Instance.CreateLoadIndicator(canvas, 5, () => timeouts++);
        Engine.Run(14.5f);
        Assert.Equal(0, timeouts);

        Engine.Run(1);
        Assert.Equal(1, timeouts);
        Assert.False(indicator);
    }

    [Fact]
    public void GiftBoxGrantsItsRewardWhenOpenedAndCallsBack()
    {
        int claimed = 0;
        // Each reward value shows up in coins, gems or a saved count; the 3600 appears as an
        // infinite-heart end time more than 59 minutes ahead.
        var reward = new ModelReward(100, 5, 1, 0, 0, 3, 2, 0, 3600) { tickets = 2 };
        UIManager.Instance.CreateGiftBoxAutoDestroy(canvas, reward, 8, () => claimed++);
        var box = UnityEngine.Object.FindObjectOfType<UIEffectHandle>();
        Assert.Equal(0, GameConstan.GetCoin());

        box.OnClickOpen();
        // Opening twice still grants once: the callback count stays 1 and the coins stay 100.
        box.OnClickOpen();
        Engine.Step();

        Assert.Equal(1, claimed);
        Assert.Equal(100, GameConstan.GetCoin());
        Assert.Equal(5, GameConstan.GetGem());
        Assert.Equal(3, PlayerPrefs.GetInt("NumberNotFire"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumberDoubleCoin"));
        Assert.Equal(4, PlayerPrefs.GetInt("BoostTimeCharacter"));
        Assert.Equal(2, PlayerPrefs.GetInt("TicketEndless"));
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("TIME_INFINITE_HEART")) > DateTime.Now.AddMinutes(59));
        Assert.False(box);
    }

    [Fact]
    public void SoundEffectPlaysItsClipAtTheSavedVolume()
    {
        // The constructor's scene is discarded so the volume can be saved before the loading scene
        // is built again; the 0.4 is then found on the AudioSource.
        Engine.Reset();
        PlayerPrefs.SetFloat(GameConstan.valeSound, 0.4f);
        SceneBuilder.BuildLoadingScene();
        Engine.Step();

        SoundManager.instance.SoundButtonClick();
        var audio = SoundManager.instance.audio;
        Assert.Same(SoundManager.instance.sound_button_click, audio.clip);
        Assert.Equal(0.4f, audio.volume);
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void SushiRewardScreenGrantsOnceAndClaimLoadsTheMap()
    {
        // The static amounts are set before the screen starts. The 0.1-second run grants them, and
        // claiming afterwards shows the loading background and loads scene 2 without paying again.
        UIRewardSushi.NumCoin = 3000;
        UIRewardSushi.NumGem = 150;
        var screen = SceneBuilder.Wire(new GameObject("UIRewardSushi").AddComponent<UIRewardSushi>());
        Engine.Run(0.1f);

        Assert.Equal(3000, GameConstan.GetCoin());
        Assert.Equal(150, GameConstan.GetGem());
        screen.ClickClaim();
        Engine.Step();
        Assert.True(screen.loadingBg.activeSelf);
        Assert.Equal(2, Scene);
        Assert.Equal(3000, GameConstan.GetCoin());
    }
}
