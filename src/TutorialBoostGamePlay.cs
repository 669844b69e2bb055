using UnityEngine;

/// <summary>
/// The boost tutorials inside a level (the cake on level 8): the running state and step that the
/// customers follow, and whether a tutorial is still due. While it runs the level waits, as in the
/// kitchen tutorials (GameSetting.isTutorial).
/// </summary>
public class TutorialBoostGamePlay : MonoBehaviour
{
    public static TutorialBoostGamePlay instance;
    public static bool isTutorial;
    public static int CurrentStep;
    /// <summary>The tutorial's panels, one a step.</summary>
    public GameObject[] Tutorial = new GameObject[0];

    void Awake()
    {
        instance = this;
    }

    /// <summary>The cake tutorial runs on level 8 until its key is saved; with none due the object hides.</summary>
    void Start()
    {
        isTutorial = GameSetting.Num_Levels == 8 && HasTutorial("TutorialUseCake");
        if (isTutorial)
        {
            SetStep(0);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>Shows the step's panel and hides the others.</summary>
    public void SetStep(int step)
    {
        CurrentStep = step;
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(i == step);
        }
    }

    /// <summary>Ends the tutorial (its last panel's button names the key) and saves its key.</summary>
    public void FinishTutorial(string key)
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt(key, 1);
    }

    /// <summary>True while the tutorial's key has not been written (it is still due).</summary>
    public static bool HasTutorial(string key)
    {
        return !PlayerPrefs.HasKey(key);
    }
}
