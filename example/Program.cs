// The start: plays the host's part for the loading scene, steps frames and prints what happens until the
// next scene is loaded (or 60 s of game time have passed). Answer the terms alert with y or n, and the update
// prompt with l (Later) or u (Update). GAME_VERSION sets the build's version (Application.version).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        PaperPlaneTools.Alert.ReadFromConsole = true;
        var version = Environment.GetEnvironmentVariable("GAME_VERSION");
        if (!string.IsNullOrEmpty(version)) Application.version = version;
        UploadAndDownload.onSaved += path => Console.WriteLine("[Download] saved " + path);
        UploadAndDownload.onError += error => Console.WriteLine("[Download] failed: " + error);
        Console.WriteLine("[Storage] " + UploadAndDownload.StorageRoot);
        var loader = SceneBuilder.BuildLoadingScene();
        bool prompted = false;
        for (float time = 0; time < 60; time += 0.05f)
        {
            Engine.Step(0.05f);
            if (!prompted && loader.updateVersion.gameObject.activeSelf)
            {
                prompted = true;
                if (AnswerUpdatePrompt(loader.updateVersion))
                {
                    Console.WriteLine("[Update] the store page was opened; the game stays on the update prompt");
                    PlayerPrefs.Save();
                    return 0;
                }
            }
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

    /// <summary>Prints the update prompt (CheckVersion) and presses the button read from standard input: true for Update.</summary>
    static bool AnswerUpdatePrompt(CheckVersion prompt)
    {
        bool later = prompt.btnLate.activeSelf;
        Console.WriteLine($"[Update] {prompt.txtContent.text} [{(later ? "Later = l / " : "")}Update = u]");
        var line = Console.ReadLine();
        if (line == null) return false;
        if (later && line.Trim().ToLower() != "u")
        {
            prompt.ClickBtnLate();
            return false;
        }
        prompt.ClickUpdate();
        return true;
    }
}
