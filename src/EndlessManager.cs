using UnityEngine;

/// <summary>
/// An endless run in a restaurant's play scene. When the run ends (a failure shown by FxError, or
/// quitting), the stage, the coins and the restaurant are saved, so that the map can still grant
/// the stage's reward, and the finish popup opens.
/// </summary>
public class EndlessManager : MonoBehaviour
{
    public static EndlessManager instance;
    public GameObject popupFinish;

    private void Awake()
    {
        instance = this;
    }

    public void ShowPopupFinish()
    {
        GameSetting._gameState = GameSetting.GameState.isGameover;
        DataSyncUtils.SetInt("KEY_LEVEL_ENDLESS", SupportEndless.LevelEndless);
        DataSyncUtils.SetInt("COIN_EARN_ENDLESS", GameSetting.Current_Coins);
        DataSyncUtils.SetInt("KEY_INDEX_RESTAURANT", SupportEndless.indexRestaurant);
        popupFinish.SetActive(true);
    }
}
