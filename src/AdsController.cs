using UnityEngine;

/// <summary>
/// Holds what the cloud check found: isDataOnCloud is -1 until it has answered, 0 when the cloud save
/// holds nothing for the player, 1 when it holds the player's progress (cloud_playerGameData).
/// </summary>
public class AdsController : MonoBehaviour
{
    public static int isDataOnCloud = -1;
    public static PlayerGameData cloud_playerGameData;
    public static AdsController instance;
    /// <summary>Debug builds shorten the waits (the next free spin comes after a minute).</summary>
    public bool GetDebugInfo;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>The cloud check at loading: asks the cloud save what it holds for this player.</summary>
    private void Start()
    {
        string levels;
        isDataOnCloud = CloudSave.Saved.TryGetValue("Levels", out levels) ? 1 : 0;
        if (isDataOnCloud == 1)
        {
            cloud_playerGameData = new PlayerGameData { completedLevels = int.Parse(levels) };
        }
    }
}
