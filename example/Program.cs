// The start: plays the host's part for the loading scene, steps frames and prints what happens until the
// next scene is loaded (or 60 s of game time have passed). Answer the terms alert with y or n.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        PaperPlaneTools.Alert.ReadFromConsole = true;
        UploadAndDownload.onSaved += path => Console.WriteLine("[Download] saved " + path);
        UploadAndDownload.onError += error => Console.WriteLine("[Download] failed: " + error);
        Console.WriteLine("[Storage] " + UploadAndDownload.StorageRoot);
        SceneBuilder.BuildLoadingScene();
        for (float time = 0; time < 60; time += 0.05f)
        {
            Engine.Step(0.05f);
            int scene = SceneManager.GetActiveScene().buildIndex;
            if (scene != 0)
            {
                Console.WriteLine($"[Scene] scene {scene} loaded after {Time.time:F1} s (level {GameSetting.Num_Levels}, restaurant {GameSetting.idRestaurant})");
                PlayerPrefs.Save();
                return 0;
            }
        }
        Console.WriteLine("[Scene] no scene was loaded within 60 s");
        return 1;
    }
}
