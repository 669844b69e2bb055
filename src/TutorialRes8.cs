using UnityEngine;

/// <summary>
/// Runs the cake shop's first-day tutorial (level 16) once: each step shows its panel, and the end
/// writes the key "TutorialCakeShopDay1" so it is not shown again. Without a pending tutorial the object hides.
/// </summary>
public class TutorialRes8 : MonoBehaviour
{
    public static TutorialRes8 instance;
    public static bool isTutorial = false;
    public static int CurrentStep;
    public GameObject[] Tutorial;

    private void Start()
    {
        instance = this;
        if (TutorialController.HasTutorial("TutorialCakeShopDay1") && GameSetting.Num_Levels == 16)
        {
            isTutorial = true;
            SetStep(0);
        }
        else
        {
            isTutorial = false;
            gameObject.SetActive(false);
        }
    }

    /// <summary>Shows panel Tutorial[step]; a step without a panel only updates CurrentStep.</summary>
    public void SetStep(int step)
    {
        CurrentStep = step;
        if (step < Tutorial.Length)
        {
            ActiveTutorial(step);
        }
    }

    public void ActiveTutorial(int number)
    {
        for (int i = 0; i < Tutorial.Length; i++)
        {
            Tutorial[i].SetActive(i == number);
        }
    }

    public void FinishTutorialDay1()
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialCakeShopDay1", 1);
    }
}
