/*
 * Runs a two-step tutorial from step 0 at Start, showing one panel at a time and skipping null
 * slots when hiding. Finish clears the static flag, persists TutorialVipEndless, destroys a hand
 * object if one exists at a fixed scene path, then destroys its own GameObject.
 */
using UnityEngine;

public class TutorialVipEndless : MonoBehaviour
{
    public static bool isTutorial;
    public static int CurrentStep;
    public GameObject[] Tutorial;
    public static TutorialVipEndless intance;
    void Start()
    {
        isTutorial = true;
        intance = this;
        SetStep(0);
    }
    public void SetStep(int step)
    {
        // Only 0 and 1 show a panel; any other value just sets CurrentStep.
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
        }
    }
    public void Finish()
    {
        isTutorial = false;
        DataSyncUtils.SetInt("TutorialVipEndless", 1);
        GameObject obj = GameObject.Find("Canvas/Panel/Customer/CharacterVipEndless(Clone)/handNoel");
        if (obj)
        {
            Destroy(obj);
        }

        Destroy(this.gameObject);
    }
    public void ActiveTutorial(int number)
    {
        Tutorial[number].SetActive(true);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            if (i != number && Tutorial[i])
            {
                Tutorial[i].SetActive(false);
            }
        }
    }
}
