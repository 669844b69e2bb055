using UnityEngine;

/// <summary>The map's overlay for the starter pack and the pantry pack.</summary>
public class UIMapHandle : MonoBehaviour
{
    public static UIMapHandle Instance;
    public GameObject starterPack;

    private void Awake()
    {
        Instance = this;
    }

    public void OnShowStarterPack()
    {
        starterPack.SetActive(true);
    }
}
