/*
 * Runs the restaurant tutorial: Start picks one step from level and food conditions and the saved
 * keys, and SetStep shows only the matching object in Tutorial. The static instance, isTutorial
 * and CurrentStep are shared state other classes read, for example to stop cook timers.
 * FinishTutorial saves the style key, which makes HasTutorial report that tutorial as seen.
 */
using UnityEngine;

public class TutorialRes2 : MonoBehaviour
{
    public static TutorialRes2 instance;

    public GameObject[] Tutorial;

    public static int CurrentStep;

    public static bool isTutorial;

    public GameObject btnPanT1;

    public GameObject btnPanV1;

    public GameObject btnDish1;

    public GameObject btnDish2;

    public GameObject starAnim;

    public GameObject handB2;

    /// <summary>
    /// The first pan and first dish are taken from GameManage on every enable, so
    /// GameManage.instance must exist before this object is enabled.
    /// </summary>
    private void OnEnable()
    {
        TutorialRes2.instance = this;
        this.btnPanT1 = GameManage.instance.Round_Pan[0];
        this.btnDish1 = GameManage.instance.ListDish_Bugger[0];
    }

    private void Start()
    {
        // Checks run in order and the first match wins: on level 41 with its key unsaved, step 0
        // starts even if a food condition would also match. Start never picks steps 1, 2, 3 or 8.
        if (TutorialRes2.HasTutorial("TutorialRes2Day1") && GameSetting.Num_Levels == 41)
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(0);

        }
        else if (GameSetting.FoodID1 == 2 && TutorialRes2.HasTutorial("TutorialRiceMexican"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(5);

        }
        else if (GameSetting.FoodID2 == 1 && TutorialRes2.HasTutorial("TutorialTaco"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(4);

        }
        else if (GameSetting.FoodID2 == 2 && TutorialRes2.HasTutorial("TutorialLettuceMexcian"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(7);

        }
        else if (GameSetting.FoodID2 == 3 && TutorialRes2.HasTutorial("TutorialTomatoMexcian"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(9);

        }
        else if (GameSetting.FoodID2 == 4 && TutorialRes2.HasTutorial("TutorialCheeseMexcian"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(10);

        }
        else if (GameSetting.FoodID3 == 1 && TutorialRes2.HasTutorial("TutorialGuacamole"))
        {
            TutorialRes2.isTutorial = true;
            this.SetStep(6);

        }
        else
        {
            // With no match, the flag is cleared and the tutorial object is turned off.
            TutorialRes2.isTutorial = false;
            base.gameObject.SetActive(false);
        }
    }

    public void SetStep(int step)
    {
        // Any number is stored as CurrentStep, but only 0 to 10 change the shown objects; other
        // values do nothing else.
        TutorialRes2.CurrentStep = step;
        switch (step)
        {
            case 0:
                TutorialRes2.CurrentStep = 0;
                this.ActiveTutorial(step);
                break;
            case 1:
                TutorialRes2.CurrentStep = 1;
                this.ActiveTutorial(step);
                break;
            case 2:
                TutorialRes2.CurrentStep = 2;
                this.ActiveTutorial(step);
                break;
            case 3:
                TutorialRes2.CurrentStep = 3;
                this.ActiveTutorial(step);
                // Step 3 also clears BurritoComplete on the first pan, so its next timeout counts
                // as done rather than burnt.
                this.btnPanT1.GetComponent<DragButton1>().BurritoComplete = false;
                break;
            case 4:
                TutorialRes2.CurrentStep = 4;
                this.ActiveTutorial(step);
                break;
            case 5:
                TutorialRes2.CurrentStep = 5;
                this.ActiveTutorial(step);
                break;
            case 6:
                TutorialRes2.CurrentStep = 6;
                this.ActiveTutorial(step);
                break;
            case 7:
                TutorialRes2.CurrentStep = 7;
                this.ActiveTutorial(step);
                break;
            case 8:
                TutorialRes2.CurrentStep = 8;
                this.ActiveTutorial(step);
                break;
            case 9:
                TutorialRes2.CurrentStep = 9;
                this.ActiveTutorial(step);
                break;
            case 10:
                TutorialRes2.CurrentStep = 10;
                this.ActiveTutorial(step);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns on the chosen entry and turns off all others. The number must be a valid index into
    /// Tutorial.
    /// </summary>
    public void ActiveTutorial(int number)
    {
        this.Tutorial[number].SetActive(true);
        for (int i = 0; i < this.Tutorial.Length; i++)
        {
            if (i != number)
            {
                this.Tutorial[i].SetActive(false);
            }
        }
    }

    public void FinishTutorial(string style)
    {
        TutorialRes2.isTutorial = false;
        base.gameObject.SetActive(false);
        // Saves 1 under the style key, so HasTutorial returns false for that style from then on.
        DataSyncUtils.SetInt(style, 1);
    }

    public static bool HasTutorial(string style)
    {
        // True only when the key has never been saved; the stored value is not checked.
        return !PlayerPrefs.HasKey(style);
    }
}
