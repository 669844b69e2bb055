using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine: no objects, no prefs, time zero, fresh data folders.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        ResetGameStatics();
        Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", null);
        Application.version = "1.0";
        Application.systemLanguage = SystemLanguage.English;
        EasyDownloaderExample.startdownload = false;
        AdsController.isDataOnCloud = -1;
    }

    /// <summary>The game keeps much of its state in static fields; each test starts them as a new process would.</summary>
    static readonly System.Collections.Generic.List<(System.Reflection.FieldInfo field, object value)> initialStatics = typeof(GameSetting).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

    static void ResetGameStatics()
    {
        foreach (var (field, value) in initialStatics)
        {
            object copy = value;
            if (value is Array array) copy = array.Clone();
            else if (value is System.Collections.ICollection && !(value is Array)) copy = Activator.CreateInstance(value.GetType(), value);
            else if (value != null && !value.GetType().IsValueType && !(value is string) && !(value is UnityEngine.Object) && !(value is Delegate))
                copy = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(value, null);
            field.SetValue(null, copy);
        }
    }

    /// <summary>Like Unity, the engine logs a script's exception and goes on; a test fails on one.</summary>
    public void Dispose()
    {
        Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", null);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Quits and starts the game again: a fresh engine and fresh statics, the saved data (prefs, databases) kept.</summary>
    protected static void Restart()
    {
        Assert.Empty(Engine.Errors);
        PlayerPrefs.Save();
        var saved = Application.persistentDataPath;
        Engine.Reset();
        ResetGameStatics();
        foreach (var file in System.IO.Directory.GetFiles(saved))
            System.IO.File.Copy(file, System.IO.Path.Combine(Application.persistentDataPath, System.IO.Path.GetFileName(file)));
    }

    /// <summary>Builds the game and promo databases from the storage's SQL, as the first start's download leaves them.</summary>
    protected static void InstallDatabases()
    {
        foreach (var (key, name) in new[] { ("PATH_DATABASE1_1_7", "KBAndroid.db"), ("PATH_DATABASE_PROMOTE", "PromoteKBAndroid.db") })
        {
            var path = System.IO.Path.Combine(Application.persistentDataPath, name);
            if (!System.IO.File.Exists(path))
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
