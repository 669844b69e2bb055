using UnityEngine;

/// <summary>
/// The daily login bonus: ShowDailyBonus marks the day CurDay (1 to 7); claiming pays that day's coins,
/// saves the day reached under DailyBonus (and, on day 1, the streak's start under TimeLogin) and goes on
/// with the map.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    public int CurDay;
    public GameObject[] days;
    public int[] coinRewards = { 100, 200, 300, 400, 500, 600, 1000 };

    public void ShowDailyBonus()
    {
        for (int i = 0; i < days.Length; i++)
        {
            days[i].SetActive(i == CurDay - 1);
        }
    }

    public void ClickClaim()
    {
        GameConstan.AddCoin(coinRewards[CurDay - 1], true);
        DataSyncUtils.SetInt("DailyBonus", CurDay);
        // A day-1 claim starts the streak: LoadData.ShowDailyBonus counts its days from TimeLogin.
        if (CurDay == 1)
        {
            DataSyncUtils.SetString("TimeLogin", System.DateTime.Now.ToString());
        }
        gameObject.SetActive(false);
        LoadData.instance.CheckTutorial();
    }
}
