/*
 * Runs the endless-mode tutorial. Start marks the tutorial active and shows panel 0, later steps
 * switch panels through SetStep, and FinishTutorial hides the object and stores completion under a
 * key the caller passes in.
 */
using UnityEngine;

public class TutorialEndless : MonoBehaviour {

    public static TutorialEndless instance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public static bool isTutorial = false;


    void Start()
    {
        instance = this;
        isTutorial = true;
        SetStep(0);
    }

    /// <summary>
    /// Steps 0 to 2 show their panel; any other number only updates CurrentStep and leaves the
    /// panels as they are.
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

            case 2:
                CurrentStep = 2;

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
            if (i != number)
            {
                Tutorial[i].SetActive(false);
            }
        }
    }

    public void FinishTutorial(string style)
    {
        isTutorial = false;
        gameObject.SetActive(false);

        DataSyncUtils.SetInt(style, 1);
    }
}
