using UnityEngine;

/// <summary>
/// The pizza assembly table: the base and each topping layer are shown as they are added
/// (DragButton6) and all hidden again when the pizza leaves the table.
/// </summary>
public class TablePizza : MonoBehaviour
{
    public GameObject Pizza, Sauce, Mozarella, Peppers, Mushrooms, Pepperoni;

    public void ResetTable()
    {
        Pizza.SetActive(false);
        Sauce.SetActive(false);
        Mozarella.SetActive(false);
        Peppers.SetActive(false);
        Mushrooms.SetActive(false);
        Pepperoni.SetActive(false);
    }
}
