/*
 * Ends the customer tutorial: FinishTutorial clears the static flag, sets the game state to
 * isPlaying, hides the object and stores the completion key.
 */
using UnityEngine;

public class TutorialCustomer : MonoBehaviour {

    public static bool isTutorial = false;
    public static TutorialCustomer intance;
	void Start () {
        intance = this;
    }
	
	public void FinishTutorial()
    {
        TutorialCustomer.isTutorial = false;
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialCustomer", 1);
    }
}
