using UnityEngine;

/// <summary>The in-level bar.</summary>
public class TopBar : MonoBehaviour
{
    public static TopBar instance;
    public UnityEngine.UI.Text txtCoins;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Opens the lost panel.</summary>
    public void CallGameLost()
    {
        GameManage.instance._gameLose.SetActive(true);
    }
}
