using UnityEngine;

/// <summary>
/// Draws one waffle from idFood: 1 with cream, 2 with cream and sauce, 3 with cream, sauce and
/// cherry, as DragButton9 builds them.
/// </summary>
public class WaffleOrder : MonoBehaviour
{
    public int idFood;
    public GameObject cream, sauce, cherry;

    private void Start()
    {
        cream.SetActive(idFood >= 1);
        sauce.SetActive(idFood == 2 || idFood == 3);
        cherry.SetActive(idFood == 3);
    }
}
