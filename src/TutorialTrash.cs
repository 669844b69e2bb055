/*
 * Runs a two-panel tutorial from panel 0 at Start and keeps one panel visible at a time.
 * FinishTutorial clears the static flag and calls the game-lost routine when
 * GameSetting.LevelNoTrash() is true. It then sets the state back to playing, hides the object and
 * persists TrashKey.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTrash : MonoBehaviour
{
    public static bool isTutorial;
    public static TutorialTrash intance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public const string TrashKey = "TutorialTrash";

    void OnEnable()
    {
        intance = this;
    }
    void Start()
    {
        isTutorial = true;
        CurrentStep = 0;
        SetStep(0);

    }
    /// <summary>
    /// Only 0 and 1 show a panel; any other value just sets CurrentStep.
    /// </summary>
    public void SetStep(int step)
    {
        CurrentStep = step;
        switch (step)
        {
            case 0:
                CurrentStep = 0;
                ActiveTutorial(step);
                break;
            case 1:
                CurrentStep = 1;
                ActiveTutorial(step);
                break;

            default:
                break;
        }
    }
    public void ActiveTutorial(int number)
    {
        Tutorial[number].SetActive(true);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            // Null slots are skipped in this loop, but Tutorial[number] itself must not be null.
            if (i != number && Tutorial[i])
            {
                Tutorial[i].SetActive(false);
            }
        }
    }
    public void FinishTutorial()
    {
        isTutorial = false;
        if (GameSetting.LevelNoTrash())
        {
            TopBar.instance.CallGameLost();
        }
        GameSetting._gameState = GameSetting.GameState.isPlaying;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt(TrashKey, 1);
    }

}
