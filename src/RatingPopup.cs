using UnityEngine;

/// <summary>The rate prompt; fromRate is set when the rate button opened it.</summary>
public class RatingPopup : MonoBehaviour
{
    public static bool fromRate;
}
