using UnityEngine;

/// <summary>The map's popups.</summary>
public class CanvasPopupMap : MonoBehaviour
{
    public static CanvasPopupMap intance;
    public GameObject levelScreen, popupFB, popupChangeRestaurant, popupUnlockRes, popupRating;

    private void Awake()
    {
        intance = this;
    }

    public void ShowPopupFB()
    {
        popupFB.SetActive(true);
    }

    public void ShowPopupChangeRestaurant()
    {
        popupChangeRestaurant.SetActive(true);
    }

    public void ShowUnlockRes()
    {
        popupUnlockRes.SetActive(true);
    }

    public void ShowPopupRating()
    {
        popupRating.SetActive(true);
    }
}
