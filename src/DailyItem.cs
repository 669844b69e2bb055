using UnityEngine;

/// <summary>A daily goal the player completed, queued for its alert on the map.</summary>
public class DailyItem : MonoBehaviour
{
    public int dailyType;
}
