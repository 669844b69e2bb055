/*
 * Runs the Res4 tutorial. On start it picks an entry step from the current level and food IDs;
 * each SetStep call then shows the matching panel from Tutorial and records the step in the static
 * CurrentStep. Other game code reads the static isTutorial flag: TimeCooking4 uses it to skip
 * burning and moves the tutorial to step 18 when the rice is done. ClickPanSushi starts the first
 * pan's clock. isTutorial is cleared when the tutorial finishes, is disabled or is not needed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EasyMobile;

public class TutorialRes4 : MonoBehaviour
{
    public static TutorialRes4 instance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public static bool isTutorial;
    [SerializeField] Text textB2;

    [SerializeField] GameObject cookRice; // spine animation cooking
    [SerializeField] GameManage Manage;

    private void Start()
    {
        // instance is set before any early return, so it exists even when no tutorial applies and
        // the object deactivates.
        instance = this;
        Manage = GameManage.instance;
        cookRice = GameManage.instance.Round_Pan[0].GetComponent<DragButton4>().skeletonAnim;

        isTutorial = false;

        // The checks run in order and the first match wins, so level 131 with the day-one key goes
        // to step 0 even if a food tutorial would also apply.
        if (TutorialController.HasTutorial("TutorialDay1Res4") && GameSetting.Num_Levels == 131)
        {
            isTutorial = true;
            SetStep(0);
        }
        else if (TutorialController.HasTutorial("TutorialDay2Res4") && GameSetting.Num_Levels == 132)
        {
            isTutorial = true;
            SetStep(9);
        }
        else if (GameSetting.FoodID1 == 3 && TutorialController.HasTutorial("TutorialSalmon"))
        {
            isTutorial = true;
            SetStep(12);
        }
        else if (GameSetting.FoodID1 == 4 && TutorialController.HasTutorial("TutorialAvocado"))
        {
            isTutorial = true;
            SetStep(14);
        }
        else if (GameSetting.FoodID1 == 5 && TutorialController.HasTutorial("TutorialSeaweed"))
        {
            isTutorial = true;
            SetStep(15);
        }
        else if (GameSetting.FoodID2 == 1 && TutorialController.HasTutorial("TutorialSoupSushi"))
        {
            isTutorial = true;
            SetStep(16);
        }
        else if (GameSetting.FoodID2 == 2 && TutorialController.HasTutorial("TutorialOnion"))
        {
            isTutorial = true;
            SetStep(17);
        }
        else
        {
            // No tutorial applies; deactivating also runs OnDisable, which clears isTutorial
            // again.
            isTutorial = false;
            gameObject.SetActive(false);
            return;
        }
    }
    /// <summary>
    /// Every listed step except 2 shows only its own panel. Step 2 keeps step 1's panel, swaps its
    /// text and hides the hand animation. Steps outside 0 to 18 only update CurrentStep.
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
                textB2.text =LocalizationText.GetText("766"); 
                Tutorial[1].transform.Find("hand/spine").gameObject.SetActive(false);
                break;
            case 3:
                CurrentStep = 3;
                ActiveTutorial(step);

                break;
            case 4:
                CurrentStep = 4;
                ActiveTutorial(step);

                break;

            case 5:
                CurrentStep = 5;
                ActiveTutorial(step);

                break;
            case 6:
                CurrentStep = 6;
                ActiveTutorial(step);

                break;
            case 7:
                CurrentStep = 7;
                ActiveTutorial(step);

                break;
            case 8:
                CurrentStep = 8;
                ActiveTutorial(step);

                break;
            case 9:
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
                // On iPad screens the hand and the dark overlay of step 11 are moved to a fixed
                // position.
                if (GameSetting.ScreenIpad())
                {
                    Tutorial[11].transform.Find("hand").localPosition = new Vector3(280, 430, 0);
                    Tutorial[11].transform.Find("black").localPosition = new Vector3(280, 430, 0);
                }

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
            case 18:
                CurrentStep = 18;
                ActiveTutorial(step);

                break;

        }
    }
    /// <summary>
    /// Starts cooking on the first pan: it marks Meat0 as in use, shows the rice animation and
    /// enables the clock, whose OnEnable resets the fill. _timeNum is set afterwards and halved
    /// with fast cooking, so a TimeRice of 8 gives 4 s.
    /// </summary>
    public void ClickPanSushi()
    {
        Manage.SetState_Round_Pan["Meat0"] = 1;
        cookRice.SetActive(true);
        Manage.Clock_Round[0].SetActive(true);
        Manage.Clock_Round[0].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeRice;
        if (GameConstan.fastCooking)
        {
            Manage.Clock_Round[0].GetComponent<TimeCooking4>()._timeNum = GameSetting.TimeRice / 2;
        }

        SetStep(2);
    }

    /// <summary>
    /// number must be below Tutorial.Length; the chosen panel is shown and every other panel is
    /// hidden.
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
    /// Stores 1 under the given key through DataSyncUtils, then destroys this object, which also
    /// runs OnDisable.
    /// </summary>
    public void FinishTutorial(string style)
    {
        isTutorial = false;
        DataSyncUtils.SetInt(style, 1);
        Destroy(gameObject);
    }

    private void OnDisable()
    {
        isTutorial = false;
    }
}
