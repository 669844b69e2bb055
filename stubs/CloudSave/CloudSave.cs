// Stand-in for the game's cloud-save server: it keeps what is uploaded (key to value; null deletes).
using System.Collections.Generic;

public static class CloudSave
{
    public static readonly Dictionary<string, string> Saved = new Dictionary<string, string>();

    public static void Upload(Dictionary<string, string> values)
    {
        foreach (var kv in values)
            if (kv.Value == null) Saved.Remove(kv.Key); else Saved[kv.Key] = kv.Value;
    }
}
