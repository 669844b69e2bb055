using UnityEngine;

/// <summary>
/// Draws one cookie from idFood: 4 with cream, 5 with cream and chocolate, 6 with cream and
/// sprinkles.
/// </summary>
public class CookieOrder : MonoBehaviour
{
    public int idFood;
    public GameObject cream, chocolate, sprinkes;

    private void Start()
    {
        cream.SetActive(idFood >= 4);
        chocolate.SetActive(idFood == 5);
        sprinkes.SetActive(idFood == 6);
    }
}
