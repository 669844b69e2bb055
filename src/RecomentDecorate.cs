using GameSupport;
using UnityEngine;

/// <summary>Suggests decorating (which raises the coins a level pays) after the level was lost.</summary>
public class RecomentDecorate : MonoBehaviour
{
    public static RecomentDecorate instance;

    private void Awake()
    {
        instance = this;
    }

    public bool CheckRecomentDecorate(int level)
    {
        return level == GameSetting.Num_Levels && GameData.gameState == GameState.FAIL;
    }
}
