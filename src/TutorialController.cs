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
}
