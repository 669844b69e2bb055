using UnityEngine;

/// <summary>The no-fire boost's button.</summary>
public class NotFireBoost : MonoBehaviour
{
    /// <summary>Set when the boost is used from the pause menu.</summary>
    public static bool isUsedFromPause;
}
