using UnityEngine;

/// <summary>The spin-wheel popup: its wheel, and the slice the last spin stopped on.</summary>
public class WheelScene : MonoBehaviour
{
    public static WheelScene instance;
    public static string spinResult;
    public SpinWheel spinWheel;

    private void Awake()
    {
        instance = this;
    }
}
