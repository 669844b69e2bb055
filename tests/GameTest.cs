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

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("STORAGE_EXAMPLE_ROOT", null);
    }

    protected static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
}
