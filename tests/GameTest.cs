using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine: no objects, no prefs, time zero, fresh data folders.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", null);
        Application.version = "1.0";
        Application.systemLanguage = SystemLanguage.English;
        EasyDownloaderExample.startdownload = false;
        AdsController.isDataOnCloud = -1;
    }

    /// <summary>Like Unity, the engine logs a script's exception and goes on; a test fails on one.</summary>
    public void Dispose()
    {
        Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", null);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Builds the game and promo databases from the storage's SQL, as the first start's download leaves them.</summary>
    protected static void InstallDatabases()
    {
        foreach (var (key, name) in new[] { ("PATH_DATABASE1_1_7", "KBAndroid.db"), ("PATH_DATABASE_PROMOTE", "PromoteKBAndroid.db") })
        {
            var path = System.IO.Path.Combine(Application.persistentDataPath, name);
            using (var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = System.IO.File.ReadAllText(System.IO.Path.Combine(UploadAndDownload.StorageRoot, "Android", name + ".sql"));
                cmd.ExecuteNonQuery();
            }
            PlayerPrefs.SetString(key, path);
        }
    }

    protected static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
}
