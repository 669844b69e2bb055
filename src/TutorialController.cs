using UnityEngine;

/// <summary>
/// The burger kitchen's tutorials: the first day (level 1), the time bar (level 2) and the combo
/// (level 3). A tutorial is still to do until its key is saved.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public static TutorialController instance;
    public static bool isTutorial;
    public static int CurrentStep;

    void Awake()
    {
        instance = this;
    }

    public static bool HasTutorial(string key)
    {
        return !PlayerPrefs.HasKey(key);
    }

    /// <summary>The key of the level's tutorial: the time bar on level 2, the combo on level 3, else the first day.</summary>
    static string LevelKey
    {
        get { return GameSetting.Num_Levels == 2 ? "TutorialTimeBar" : GameSetting.Num_Levels == 3 ? "TutorialCombo" : "TutorialDay1"; }
    }

    /// <summary>Ends the level's tutorial (the first day's on level 1), as the other kitchens' tutorials end theirs.</summary>
    public void FinishTutorialDay1()
    {
        FinishTutorial(LevelKey);
    }

    /// <summary>Ends the level's tutorial (its last panel's button names the key) and saves its key.</summary>
    public void FinishTutorial(string key)
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt(key, 1);
    }

    /// <summary>The tutorial's panels, one a step.</summary>
    public GameObject[] Tutorial = new GameObject[0];
    /// <summary>The hand over the coins that the first served customer leaves.</summary>
    public GameObject handB5;

    void Start()
    {
        isTutorial = false;
        if (GameSetting.Num_Levels >= 1 && GameSetting.Num_Levels <= 3 && HasTutorial(LevelKey))
        {
            isTutorial = true;
            SetStep(0);
        }
    }

    /// <summary>Shows the step's panel and hides the others (a step without a panel hides them all).</summary>
    public void SetStep(int step)
    {
        CurrentStep = step;
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(i == step);
        }
    }
}
