using UnityEngine;

/// <summary>
/// The win panel. Shown, it records the win as GameLost.ButtonSkip records a skip: the level's star,
/// the next level opened and the level passed once more (LevelUp, at most 4); the level's coins and
/// their bonus go to the player.
/// </summary>
public class GameWin : MonoBehaviour
{
    public static GameWin intance;

    void OnEnable()
    {
        intance = this;
        DataSyncUtils.SetInt("numberStar" + GameSetting.Num_Levels, 1);
        int nextLevel = PlayerPrefsX.GetInt("Levels", 1) + 1;
        if (nextLevel <= 250)
        {
            DataSyncUtils.SetInt("Levels", nextLevel);
        }
        int levelUp = PlayerPrefsX.GetInt("LevelUp" + GameSetting.Num_Levels, 1) + 1;
        DataSyncUtils.SetInt("LevelUp" + GameSetting.Num_Levels, Mathf.Min(levelUp, 4));
        GameConstan.AddCoin(GameSetting.Current_Coins + AnimationWin.totalCoinBonus, true);
    }
}
