/*
 * Drives the loading scene from a cold start through to the scene it hands over to. Each test
 * first seeds PlayerPrefs, the storage root environment variable or Application values. It then
 * builds the scene with SceneBuilder.BuildLoadingScene and advances the engine with Engine.Run or
 * Engine.Step. Finally it checks the saved keys, the GameSetting and other statics, the alerts
 * raised and the resulting Scene index. ReturningPlayer and PatchNewestVersion are shared setup:
 * the first seeds an existing save, the second points the download step at an edited copy of the
 * storage.
 */
using System.IO;
using System.Linq;
using GameSupport;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class LoadingSceneTests : GameTest
{
    [Fact]
    public void FirstStartDownloadsDataAcceptsTermsAndStartsTheBurgerTutorialLevel()
    {
        SceneBuilder.BuildLoadingScene();
        // Eleven units are enough for the downloads to finish and the terms alert to appear, while
        // the scene is still 0.
        Engine.Run(11);

        // The first run writes both database files and records their paths, the plist path and
        // content, and the ad interval read from the plist.
        Assert.True(File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")));
        Assert.True(File.Exists(PlayerPrefs.GetString("PATH_DATABASE_PROMOTE")));
        Assert.EndsWith(".plist", PlayerPrefs.GetString("PATH_PLIST"));
        Assert.True(PlayerPrefs.HasKey("Database_Id_1"));
        Assert.Contains("<plist", PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        Assert.Equal("5", PlayerPrefs.GetString("AdsShowEvery"));
        Assert.True(GameSetting.isCompleteDownloadPlist);

        // Assert.Single also shows that only one alert was raised before any answer.
        var terms = Assert.Single(Alert.Shown);
        Assert.Equal("Terms of Use", terms.Title);
        Assert.Equal(0, Scene);
        // Accepting the terms takes one more unit for the loader to save FirstInteraction and load
        // scene 3 with the data of level 1.
        terms.Answer(true);
        Engine.Run(1);

        Assert.Equal(1, PlayerPrefs.GetInt("FirstInteraction"));
        Assert.Equal(3, Scene);
        Assert.Equal(1, GameSetting.Num_Levels);
        Assert.Equal(5, GameSetting.CUS_NUM);
        Assert.Equal(new[] { 3f, 6f }, GameSetting.ListTimeCusRandom);
        Assert.Equal(2, GameSetting.Round_Pan_Num);
        // Five orders, one per customer in CUS_NUM, each of food index 1.
        Assert.Equal(Enumerable.Repeat(1, 5), IndexFood.listOrderFood);
        Assert.Equal(5, MenuController.AdsCounter);
    }

    [Fact]
    public void PrivacyAnswerOpensThePolicyAndAsksAgain()
    {
        SceneBuilder.BuildLoadingScene();
        Engine.Run(11);
        // Answering false opens the policy page and raises the alert a second time, without
        // recording FirstInteraction.
        Alert.Shown[0].Answer(false);

        Assert.Contains("https://www.studio.example/privacy-policy", Application.OpenedUrls);
        Assert.Equal(2, Alert.Shown.Count);
        Assert.False(PlayerPrefs.HasKey("FirstInteraction"));
    }

    /// <summary>
    /// Seeds a save with the terms accepted, level 45 reached and 70 unlocked, and sets
    /// rewardChangeRestaurant, the flag MapTests removes to make the map move an old save down one
    /// restaurant.
    /// </summary>
    static void ReturningPlayer()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 45);
        PlayerPrefs.SetInt("LevelUnlock", 70);
        PlayerPrefs.SetInt("rewardChangeRestaurant", 1);
    }

    [Fact]
    public void ReturningPlayerGoesToTheMapOfTheOpenedRestaurantWithTheDatabasePrices()
    {
        ReturningPlayer();
        // Coins are zeroed, so the 3000 asserted below must come from the loader.
        UIRewardSushi.NumCoin = 0;
        SceneBuilder.BuildLoadingScene();
        Engine.Run(12);

        Assert.Empty(Alert.Shown);
        Assert.Equal(2, Scene);
        // With no saved idRestaurant, the loader picks restaurant 3 for this save;
        // SavedRestaurantIsKeptOverTheOpenedOne shows a saved value wins.
        Assert.Equal(3, GameSetting.idRestaurant);
        Assert.Equal(3000, UIRewardSushi.NumCoin);
        Assert.Equal(150, UIRewardSushi.NumGem);
        Assert.Equal(30, SupportEndless.PriceUnlock);
        Assert.Equal(20000, SupportEndless.PriceCoinUnlock);
    }

    [Fact]
    public void ProgressOnTheCloudSendsAPlayerWithoutLocalProgressToTheMapWithoutTheTimeout()
    {
        // The progress is uploaded and then every local key is deleted, so only the cloud copy
        // holds level 45; FirstInteraction is set again to skip the terms alert.
        DataSyncUtils.SetInt("Levels", 45);
        PlayerGameData.UpDataToCloud();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstInteraction", 1);
        SceneBuilder.BuildLoadingScene();
        // Only 8 units against the 12 of the other returning-player tests, so reaching scene 2
        // shows the loader moved on once the cloud data was found.
        Engine.Run(8);

        Assert.Equal((1, 45), (AdsController.isDataOnCloud, AdsController.cloud_playerGameData.completedLevels));
        // The cloud save is fetched but not copied into the local level, which stays 1.
        Assert.Equal(1, GameData.OnGetLevel());
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void SavedRestaurantIsKeptOverTheOpenedOne()
    {
        ReturningPlayer();
        PlayerPrefs.SetInt("idRestaurant", 2);
        SceneBuilder.BuildLoadingScene();
        Engine.Run(12);

        Assert.Equal(2, GameSetting.idRestaurant);
    }

    [Fact]
    public void UnreachableStorageFallsBackToTheBundledPlistAndMovesOn()
    {
        ReturningPlayer();
        // With the storage root pointed at a folder named offline, no database path is recorded,
        // and the bundled plist still supplies the content and the AdsOnMenu value.
        System.Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", Path.Combine(Application.dataPath, "offline"));
        SceneBuilder.BuildLoadingScene();
        Engine.Run(12);

        Assert.False(PlayerPrefs.HasKey("PATH_DATABASE1_1_7"));
        Assert.Contains("<plist", PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        Assert.Equal("YES", PlayerPrefs.GetString("AdsOnMenu"));
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void OfflineFirstStartCopiesTheBundledDatabaseAndReachesLevel1()
    {
        System.Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", Path.Combine(Application.dataPath, "offline"));
        SceneBuilder.BuildLoadingScene();
        Engine.Run(11);
        Alert.Shown[0].Answer(true);
        Engine.Run(1);

        Assert.False(PlayerPrefs.HasKey("PATH_DATABASE1_1_7"));
        // Offline, the bundled database is copied into persistentDataPath under
        // GameConstan.dataName, and level 1 still starts.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, GameConstan.dataName)));
        Assert.Equal((3, 1, 5), (Scene, GameSetting.Num_Levels, GameSetting.CUS_NUM));
    }

    [Fact]
    public void NewerVersionShowsTheUpdatePromptAndLaterMovesOn()
    {
        ReturningPlayer();
        // Version 0.9 is below the version the database lists, so the loader stops at scene 0 with
        // the prompt open until "later" is clicked.
        Application.version = "0.9";
        var loader = SceneBuilder.BuildLoadingScene();
        Engine.Run(11);

        var prompt = loader.updateVersion;
        Assert.True(prompt.gameObject.activeSelf);
        Assert.True(prompt.btnLate.activeSelf);
        Assert.Equal("New restaurants and levels.", prompt.txtContent.text);
        Assert.True(GameConstan.isWhatNewShow);
        Assert.Equal(0, Scene);

        prompt.ClickBtnLate();
        Engine.Run(1);
        Assert.False(prompt.gameObject.activeSelf);
        Assert.Equal(2, Scene);
    }

    /// <summary>
    /// The prompt shows only when the database lists a newer version than the app: 1.0.1 over 1.0
    /// prompts, while 1.1 under 1.2.0 and 1.9 under 2.0 do not.
    /// </summary>
    [Theory]
    [InlineData("1.0", "1.0.1", true)]
    [InlineData("1.2.0", "1.1", false)]
    [InlineData("2.0", "1.9", false)]
    public void VersionComparisonDecidesThePrompt(string app, string database, bool prompted)
    {
        ReturningPlayer();
        Application.version = app;
        SceneBuilder.BuildLoadingScene();
        Engine.Run(1);
        // The copy is made from the current UploadAndDownload.StorageRoot after one unit has run,
        // and the remaining eleven units download from the patched copy.
        PatchNewestVersion(database);
        Engine.Run(11);

        Assert.Equal(prompted, GameConstan.isWhatNewShow);
        // isWhatNewShow is static, so it is cleared for the next case.
        GameConstan.isWhatNewShow = false;
    }

    /// <summary>
    /// Copies every file of the current root's Android folder into a new root under
    /// Application.dataPath. It then rewrites KBAndroid.db.sql so the value after 'NO' becomes the
    /// given version, and points STORAGE_EXAMPLE_ROOT at the copy. If the script lacks the exact
    /// text "'NO', '1.0'", the copy is left unchanged.
    /// </summary>
    static void PatchNewestVersion(string version)
    {
        var sql = File.ReadAllText(Path.Combine(UploadAndDownload.StorageRoot, "Android/KBAndroid.db.sql")).Replace("'NO', '1.0'", "'NO', '" + version + "'");
        var root = Path.Combine(Application.dataPath, "storage");
        Directory.CreateDirectory(Path.Combine(root, "Android"));
        foreach (var file in Directory.GetFiles(Path.Combine(UploadAndDownload.StorageRoot, "Android")))
            File.Copy(file, Path.Combine(root, "Android", Path.GetFileName(file)));
        File.WriteAllText(Path.Combine(root, "Android/KBAndroid.db.sql"), sql);
        System.Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", root);
    }

    [Fact]
    public void DefaultLanguageFollowsTheSystemOnFirstStartThenTheSavedOne()
    {
        // On a first start, a German system language saves DE and IdCountry 1; after the reset, a
        // saved JA is used instead and maps to IdCountry 6.
        Application.systemLanguage = SystemLanguage.German;
        SceneBuilder.BuildLoadingScene();
        Engine.Step();
        Assert.Equal("DE", PlayerPrefs.GetString("DEFAULT_LANGUAGE"));
        Assert.Equal(1, PlayerPrefs.GetInt("IdCountry"));

        Engine.Reset();
        PlayerPrefs.SetString("DEFAULT_LANGUAGE", "JA");
        SceneBuilder.BuildLoadingScene();
        Engine.Step();
        Assert.Equal("JA", LocalizationText.GetLanguage());
        Assert.Equal(6, PlayerPrefs.GetInt("IdCountry"));
    }

    [Fact]
    public void DownloadSceneSeedsFirstRunKeysOnlyAndInitialisesFacebook()
    {
        // Levels is preset to 7 to show that the download scene only fills in keys that are
        // missing.
        PlayerPrefs.SetInt("Levels", 7);
        new GameObject("DownloadSeneManager").AddComponent<DownloadSeneManager>();
        Engine.Step();

        Assert.Equal("true", PlayerPrefs.GetString("HasOffer1"));
        Assert.Equal(7, PlayerPrefs.GetInt("Levels"));
        Assert.True(Facebook.Unity.FB.IsInitialized);
        Assert.Equal(0, GameConstan.GetCoin());
        Assert.Equal(0, GameConstan.GetGem());
    }
}
