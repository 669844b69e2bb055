using UnityEngine;

/// <summary>The burger kitchen's tutorials. A tutorial is still to do until its key is saved.</summary>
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

    /// <summary>Ends the first day's tutorial, as the other kitchens' tutorials end theirs.</summary>
    public void FinishTutorialDay1()
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialDay1", 1);
    }

    /// <summary>The tutorial's panels, one a step.</summary>
    public GameObject[] Tutorial = new GameObject[0];
    /// <summary>The hand over the coins that the first served customer leaves.</summary>
    public GameObject handB5;

    void Start()
    {
        isTutorial = false;
        if (GameSetting.Num_Levels == 1 && HasTutorial("TutorialDay1"))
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
