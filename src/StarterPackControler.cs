using UnityEngine;

/// <summary>The starter-pack offer on the map.</summary>
public class StarterPackControler : MonoBehaviour
{
    public static StarterPackControler intance;

    private void OnEnable()
    {
        intance = this;
    }
}
