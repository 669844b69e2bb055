using UnityEngine;

/// <summary>The endless mode's entries on the map.</summary>
public class EndlessMapControl : MonoBehaviour
{
    public static EndlessMapControl instance;
    public GameObject popupRewardEndless;
    public PopupGoalEndless popupGoalEndless;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>The endless tutorial opens the burger restaurant's endless popup.</summary>
    public void ClickEndlessTutorial()
    {
        SupportEndless.isTutorial = true;
        popupGoalEndless.indexRestaurant = 0;
        popupGoalEndless.gameObject.SetActive(true);
    }
}
