using UnityEngine;

/// <summary>
/// The decoration tutorial of the burger room (level 7), run once in decorate mode: 0 tap the car
/// spot, 1 buy the first car, 3 tap the car again, 4 skip the build (free), 2 the build under way. It
/// ends when the build finishes or is skipped, which saves "TutorialDecorate".
/// </summary>
public class TutorialDecorate : MonoBehaviour
{
    public static bool isTutorial;
    public static int CurrentStep;
    public static TutorialDecorate instance;
    public GameObject[] Tutorial;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (GameSetting.isDecorate && !PlayerPrefs.HasKey("TutorialDecorate"))
        {
            isTutorial = true;
            SetStep(0);
        }
        else
        {
            isTutorial = false;
        }
    }

    public void SetStep(int step)
    {
        CurrentStep = step;
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(i == step);
        }
    }

    public void FinishTutorialDecorate()
    {
        isTutorial = false;
        CurrentStep = -1;
        DataSyncUtils.SetInt("TutorialDecorate", 1);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(false);
        }
    }
}
