// Stand-in for the game's cloud-save server: it keeps what is uploaded (key to value; null deletes) and answers
// with it. Nobody signs in: it holds this player's save, kept on disk beside the PlayerPrefs file
// (cloudsave.json under persistentDataPath), so that it outlives the process.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class CloudSave
{
    static Dictionary<string, string> saved;
    static string loadedFrom;
    static string File => Path.Combine(Application.persistentDataPath, "cloudsave.json");

    /// <summary>What the cloud holds for this player.</summary>
    public static Dictionary<string, string> Saved
    {
        get
        {
            if (saved == null || loadedFrom != File)
            {
                loadedFrom = File;
                saved = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
            }
            return saved;
        }
    }

    public static void Upload(Dictionary<string, string> values)
    {
        foreach (var kv in values)
            if (kv.Value == null) Saved.Remove(kv.Key); else Saved[kv.Key] = kv.Value;
        System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Saved));
    }
}
