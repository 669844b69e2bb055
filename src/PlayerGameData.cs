/// <summary>The player's progress as it is saved on the cloud.</summary>
public class PlayerGameData
{
    public int completedLevels;

    /// <summary>Sends the keys changed since the last sync to the cloud save.</summary>
    public static void UpDataToCloud()
    {
        System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>();
        foreach (string key in DataSyncUtils.changedKeys)
        {
            values[key] = !UnityEngine.PlayerPrefs.HasKey(key) ? null : UnityEngine.PlayerPrefs.GetString(key, null) ?? UnityEngine.PlayerPrefs.GetInt(key).ToString();
        }
        CloudSave.Upload(values);
        DataSyncUtils.changedKeys.Clear();
    }
}
