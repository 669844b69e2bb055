using UnityEngine;

/// <summary>
/// Runs the ice-cream's first-day tutorial (level 221) once: each step shows its panel, and the end
/// writes the key "TutorialIceCreamDay1" so it is not shown again. Without a pending tutorial the object hides.
/// </summary>
public class TutorialRes9 : MonoBehaviour
{
    public static TutorialRes9 instance;
    public static bool isTutorial = false;
    public static int CurrentStep;
    public GameObject[] Tutorial;

    private void Start()
    {
        instance = this;
        if (TutorialController.HasTutorial("TutorialIceCreamDay1") && GameSetting.Num_Levels == 221)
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
        // Step 4 is the first waffle served (DragOrderFood9): the tutorial ends there.
        if (step == 4)
        {
            FinishTutorialDay1();
        }
        else if (step < Tutorial.Length)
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
        DataSyncUtils.SetInt("TutorialIceCreamDay1", 1);
    }
}
