using UnityEngine;

/// <summary>
/// The setup of a data-driven decoration room (ClickDecorateControl, CountTimeDecorateControl,
/// DecorateControl): its price table, timer key prefix, the five spots' keys and its popups. The
/// saved values go under the table name: owned TableData+key+variant, in use TableData+"Use"+key,
/// level TableData+"Level".
/// </summary>
public class ListKeyDecorate : MonoBehaviour
{
    public static ListKeyDecorate instance;

    public static int[] PriceCoin = new int[3];
    public static int[] PriceGem = new int[3];
    public static int[] PriceTime = new int[3];
    public static int[] TimeWait = new int[3];

    public string KEY_TIME_WAIT;
    public string TableData;
    public string keyLeft;
    public string keyRight;
    public string keyTable;
    public string keyFlower;
    public string keyMachine;

    public BuyTimeDecorate popupBuyTime;
    public DecorateControl popupDecorate;

    void Awake()
    {
        instance = this;
    }

    public int GetValues(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(TableData + playerPrefName, 0);
    }

    public void SetValues(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(TableData + playerPrefName, value);
    }

    public int GetImageUse(string playerPrefName)
    {
        return PlayerPrefsX.GetInt(TableData + "Use" + playerPrefName, 0);
    }

    public void SetImageUse(string playerPrefName, int value)
    {
        DataSyncUtils.SetInt(TableData + "Use" + playerPrefName, value);
    }

    public void AddLevelDecorate(int value)
    {
        DataSyncUtils.SetInt(TableData + "Level", GetLevelDecorate() + value);
        if (UIDecorateControl.instace)
        {
            UIDecorateControl.instace.UpdateStatusProcess();
        }
        AchievementControl.AchievementDecorate();
    }

    public int GetLevelDecorate()
    {
        return PlayerPrefsX.GetInt(TableData + "Level", 0);
    }
}
