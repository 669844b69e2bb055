using UnityEngine;

/// <summary>The restaurant navigation bar of the map: its button opens or closes the list.</summary>
public class ScrollNavication : MonoBehaviour
{
    public static ScrollNavication intance;
    public RectTransform viewGridNavi;
    public bool isOpen;

    private void Awake()
    {
        intance = this;
    }

    public void ClickButton()
    {
        isOpen = !isOpen;
        viewGridNavi.gameObject.SetActive(isOpen);
    }
}
