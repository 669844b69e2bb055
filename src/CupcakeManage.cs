using UnityEngine;

/// <summary>The cupcake cart on the map: its button opens the cupcake popup.</summary>
public class CupcakeManage : MonoBehaviour
{
    public static CupcakeManage intance;
    public GameObject popupCupcake;

    private void Awake()
    {
        intance = this;
    }

    public void ClickBtnCupcake()
    {
        popupCupcake.SetActive(true);
    }
    public UnityEngine.UI.Text txtNumberCupcake;

    /// <summary>Shows the cupcakes (lollipops) owned on the cart.</summary>
    public void UpdateCupcake()
    {
        txtNumberCupcake.text = "" + PlayerPrefs.GetInt("NumberCupcake");
    }
}
