using UnityEngine;
using UnityEngine.UI;

/// <summary>The "+N coins" label that rises over a paid customer, then removes itself.</summary>
public class PlusCoin : MonoBehaviour
{
    public Text txtNUmber;

    void Start()
    {
        Destroy(gameObject, 1f);
    }
}
