/*
 * Picks one tutorial at scene start and drives its panels. Start stores the static instance and
 * runs the first branch that holds: the day-one tutorial on level 71, or a food tutorial whose
 * PlayerPrefs key is absent. If none holds, it hides itself. SetStep records the static
 * CurrentStep and usually shows the Tutorial panel at that index. Steps 2, 6 and 7 only change
 * children inside panels 1 and 5. FinishTutorial turns it off and stores the given key through
 * DataSyncUtils, and HasTutorial checks that key.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialRes3 : MonoBehaviour
{
    /// <summary>
    /// These statics keep their values across scene loads. Start reassigns isTutorial in every
    /// branch, but instance is set only in Start, so earlier callers see the previous value.
    /// </summary>
    public static TutorialRes3 instance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public static bool isTutorial = false;


    public GameObject handB1;
    [SerializeField]
    private GameObject starAnim;
    private void OnEnable()
    {
        // Runs on every enable and, on first activation, before Start.
        LocalizationText.GetLanguage();
    }
    private void Start()
    {
        instance = this;
        // Only the first true branch runs, e.g. on level 71 with FoodID1 = 2 and neither tutorial
        // done, the day-one tutorial wins over sugar.
        if (TutorialController.HasTutorial("TutorialDay1Res3") && GameSetting.Num_Levels == 71)
        {
            isTutorial = true;
            SetStep(0);
        }
        else if (GameSetting.FoodID1 == 2 && HasTutorial("TutorialSugar"))
        {
            isTutorial = true;
            CurrentStep = 11;
            SetStep(11);
        }
        else if (GameSetting.FoodID1 == 3 && HasTutorial("TutorialJelly"))
        {
            isTutorial = true;
            CurrentStep = 12;
            SetStep(12);
        }
        else if (GameSetting.FoodID1 == 4 && HasTutorial("TutorialSwirl"))
        {
            isTutorial = true;
            CurrentStep = 13;
            SetStep(13);
        }
        else if (GameSetting.FoodID2 == 1 && HasTutorial("TutorialChocolateDonut"))
        {
            isTutorial = true;
            CurrentStep = 14;
            SetStep(14);
        }
        else if (GameSetting.FoodID3 == 1 && HasTutorial("TutorialDonutHole"))
        {
            isTutorial = true;
            CurrentStep = 15;
            SetStep(15);
        }
        else
        {
            isTutorial = false;
            gameObject.SetActive(false);
        }
    }
    public void SetStep(int step)
    {
        // Steps outside 0–17 are only recorded; no panel changes.
        CurrentStep = step;
        switch (step)
        {

            case 0://Day 1
                CurrentStep = 0;
                ActiveTutorial(step);
                break;
            case 1://Day 1
                CurrentStep = 1;
                ActiveTutorial(step);
                break;
            // Step 2 keeps panel 1 showing and turns on its hand arrow and DragButton2, so panel 1
            // must still be active from step 1.
            case 2:
                CurrentStep = 2;
                Tutorial[1].transform.Find("hand/Arrow").gameObject.SetActive(true);
                Tutorial[1].transform.Find("hand").gameObject.GetComponent<DragButton2>().enabled = true;
                break;
            case 3:
                CurrentStep = 3;
                ActiveTutorial(step);
                break;
            case 4:
                CurrentStep = 4;
                ActiveTutorial(step);
                break;
            case 5://Day 1
                CurrentStep = 5;
                ActiveTutorial(step);
                break;
            // Steps 6 and 7 switch the bubble text inside panel 5 instead of changing panels. Step
            // 7 also sets SucsageComplete and shows the arrow again.
            case 6://Day 1
                CurrentStep = 6;
                Tutorial[5].transform.Find("Image/bubble/Text").gameObject.SetActive(false);
                Tutorial[5].transform.Find("Image/bubble/Text2").gameObject.SetActive(true);
                Tutorial[5].transform.Find("hand/Arrow").gameObject.SetActive(false);
                break;
            case 7://Day 1
                CurrentStep = 7;
                Tutorial[5].transform.Find("Image/bubble/Text").gameObject.SetActive(false);
                Tutorial[5].transform.Find("Image/bubble/Text2").gameObject.SetActive(false);
                Tutorial[5].transform.Find("Image/bubble/Text3").gameObject.SetActive(true);
                Tutorial[5].transform.Find("hand").GetComponent<DragButton2>().SucsageComplete = true;
                Tutorial[5].transform.Find("hand/Arrow").gameObject.SetActive(true);
                break;
            case 8:
                CurrentStep = 8;
                ActiveTutorial(step);
                break;
            case 9://Day 1
                CurrentStep = 9;
                ActiveTutorial(step);
                break;
            case 10:
                CurrentStep = 10;
                ActiveTutorial(step);
                break;
            case 11:
                CurrentStep = 11;
                ActiveTutorial(step);

                break;
            case 12:
                CurrentStep = 12;
                ActiveTutorial(step);
                break;
            case 13:
                CurrentStep = 13;
                ActiveTutorial(step);
                break;
            case 14:
                CurrentStep = 14;
                ActiveTutorial(step);
                break;
            case 15:
                CurrentStep = 15;
                ActiveTutorial(step);
                break;
            case 16:
                CurrentStep = 16;
                ActiveTutorial(step);
                break;
            case 17:
                CurrentStep = 17;
                ActiveTutorial(step);
                break;
        }


    }
    /// <summary>
    /// The number must be below Tutorial.Length. With five panels, number 3 leaves only index 3
    /// active and hides the other four.
    /// </summary>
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
    /// <summary>
    /// The style passed in should be the key Start checked for this tutorial, so it is skipped next
    /// time.
    /// </summary>
    public void FinishTutorial(string style)
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt(style, 1);
    }
    /// <summary>
    /// Only the key's presence counts, not its stored value; true means the tutorial has not been
    /// finished.
    /// </summary>
    public static bool HasTutorial(string style)
    {
        if (!PlayerPrefs.HasKey(style))
        {

            return true;
        }
        return false;
    }



}
