using UnityEngine;

/// <summary>The shop's product list.</summary>
public class IAPInfo : MonoBehaviour
{
    public void SetData()
    {
    }
}
