using UnityEngine;

/// <summary>
/// An endless run in a restaurant's play scene. A failure (burn, trash, a customer leaving) shows
/// its reason on fxError, whose button then opens the finish popup; quitting opens it at once. When
/// the finish popup opens, the stage, the coins and the restaurant are saved, so that the map can
/// still grant the stage's reward. The endless tutorial shows on the first run only.
/// </summary>
public class EndlessManager : MonoBehaviour
{
    public static EndlessManager instance;
    public GameObject popupFinish;
    /// <summary>The failure screen (FxError), opened by TopBar.CallGameLostEndless.</summary>
    public GameObject fxError;
    /// <summary>The endless tutorial (TutorialEndless); its finish button saves "TutorialEndless".</summary>
    public GameObject tutorialEndless;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (GameSetting.isEndlessLv && !PlayerPrefs.HasKey("TutorialEndless"))
        {
            tutorialEndless.SetActive(true);
        }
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
