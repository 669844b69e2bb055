using UnityEngine;

/// <summary>The map's free coins-or-gem panel; while it is shown, the reward popup may give coins.</summary>
public class FreeCoinGem : MonoBehaviour
{
    public static FreeCoinGem intance;

    private void Awake()
    {
        intance = this;
    }
}
