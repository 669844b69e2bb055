using UnityEngine;

/// <summary>The lost-heart animation on the map; isHeartAnimation is set when a heart was lost in the level.</summary>
public class HeartAnimationControl : MonoBehaviour
{
    public static bool isHeartAnimation;
}
