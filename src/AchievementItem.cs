using UnityEngine;

/// <summary>An achievement the player reached, queued for its alert on the map.</summary>
public class AchievementItem : MonoBehaviour
{
    public int archivnetType;
    public int levelComplete;
}
