using System;
using UnityEngine;

/// <summary>
/// The level map: its rate button, the spin wheel's free time, the map timer and hand hint, and the
/// shortcuts into each restaurant's decorate mode.
/// </summary>
public class MapController : MonoBehaviour
{
    public static MapController instance;
    public static bool isClickIconUpgrade;
    public GameObject btnRate;
    public AudioSource audioMap;
    public GameObject spinWheelPopup;
    public bool isCountTime = true;
    public bool isShowingHandAnimation;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>After the what's-new popup closes, the map goes on with its queue of popups.</summary>
    public void CheckWhatNew()
    {
        LoadData.instance.CheckTutorial();
    }

    /// <summary>The free spin is open once the time SpinResult saved under WheelTime has passed.</summary>
    public bool OnCheckTimeOpen()
    {
        return !PlayerPrefs.HasKey("WheelTime") || DateTime.Now >= DateTime.FromOADate(double.Parse(PlayerPrefs.GetString("WheelTime")));
    }

    public void OnShowSpinWheel()
    {
        SpinWheel.isFreeSpin = OnCheckTimeOpen();
        SpinWheel.spinTime = 0;
        spinWheelPopup.SetActive(true);
    }

    public void LoadDecorateBurger() { LoadDecorate(3); }
    public void LoadDecorateCake() { LoadDecorate(5); }
    public void LoadDecorateMexican() { LoadDecorate(7); }
    public void LoadDecorateDonut() { LoadDecorate(9); }
    public void LoadDecorateSubway() { LoadDecorate(11); }
    public void LoadDecorateSushi() { LoadDecorate(13); }
    public void LoadDecoratePizza() { LoadDecorate(15); }
    public void LoadDecorateSeafood() { LoadDecorate(17); }
    public void LoadDecorateCream() { LoadDecorate(19); }

    void LoadDecorate(int scene)
    {
        GameSetting.isDecorate = true;
        GameSupport.GameSupportUI.OnLoadNextScene(scene);
    }
}
