using UnityEngine;

/// <summary>The coins a paid customer leaves on the counter; a tap collects them.</summary>
public class CoinsEffect : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler
{
    public void ClickCoin(Vector3 point)
    {
        SoundManager.instance.Sound_ClickCoin();
        gameObject.SetActive(false);
        // The seat whose coins these are is free again (a served customer leaves it taken).
        foreach (Transform seat in GameManage.instance.Seats)
        {
            if (seat.GetComponent<ListOrder>().Coins == gameObject)
            {
                seat.GetComponent<ListOrder>().checkCus = false;
            }
        }
    }

    /// <summary>The customer's bonus coins (3/2/1 by how fast it was served).</summary>
    public int bonus;

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        ClickCoin(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }
}
