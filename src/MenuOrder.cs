using UnityEngine;
using UnityEngine.UI;

/// <summary>A customer's order bubble: one icon a slot; a served slot is ticked off.</summary>
public class MenuOrder : MonoBehaviour
{
    public Image[] listFood;
    public GameObject[] listDone;

    /// <summary>Marks slot index as served: its icon greys out and its tick, when there is one, shows.</summary>
    public void SetDone(int index)
    {
        if (index < 0 || index >= listFood.Length)
        {
            return;
        }
        listFood[index].color = new Color(1f, 1f, 1f, 0.5f);
        if (listDone != null && index < listDone.Length && listDone[index] != null)
        {
            listDone[index].SetActive(true);
        }
    }
}
