using UnityEngine;

/// <summary>
/// Draws one waffle from idFood: 1 with cream, 2 with sauce, 3 with sauce and cherry.
/// </summary>
public class WaffleOrder : MonoBehaviour
{
    public int idFood;
    public GameObject cream, sauce, cherry;

    private void Start()
    {
        cream.SetActive(idFood == 1);
        sauce.SetActive(idFood == 2 || idFood == 3);
        cherry.SetActive(idFood == 3);
    }
}
