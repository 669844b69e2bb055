using UnityEngine;

/// <summary>The no-burn (teflon pan) boost's button: a tap chooses it for the level when one is owned.</summary>
public class NotFireBoost : MonoBehaviour
{
    public static NotFireBoost instance;
    /// <summary>Set when the boost is used from the pause menu.</summary>
    public static bool isUsedFromPause;
    public GameObject iconUsed;

    private void OnEnable()
    {
        instance = this;
    }

    public void ClickUsed()
    {
        if (PlayerPrefs.GetInt("NumberNotFire") == 0)
        {
            SoundManager.instance.SoundButtonClick();
            return;
        }
        GameConstan.notFire = !GameConstan.notFire;
        iconUsed.SetActive(GameConstan.notFire);
        SoundManager.instance.SoundBoostClick();
    }
    public GameObject btnBuyBoost, UsedBoost;
    public UnityEngine.UI.Text numberText;

    /// <summary>Call after a purchase so the counter and buttons match the stored count.</summary>
    public void Refresh()
    {
        int numberBoost = GameConstan.GetNumberNotFire();
        if (numberBoost == 0)
        {
            btnBuyBoost.SetActive(true);
            UsedBoost.SetActive(false);
        }
        else
        {
            btnBuyBoost.SetActive(false);
            UsedBoost.SetActive(true);
            numberText.text = "" + numberBoost;
        }
    }
}
