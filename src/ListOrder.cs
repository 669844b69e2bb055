using UnityEngine;

/// <summary>A customer's seat at the counter: whether a customer holds it, and its coin pile.</summary>
public class ListOrder : MonoBehaviour
{
    public bool checkCus;
    public GameObject Coins;
}
