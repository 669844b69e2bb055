using UnityEngine;

/// <summary>
/// Holds what the cloud check found: isDataOnCloud is -1 until it has answered, 1 when the player
/// has data on the cloud (cloud_playerGameData).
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
}
