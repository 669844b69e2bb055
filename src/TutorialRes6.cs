/*
 * Shows tutorial overlays one step at a time. Start chooses an entry step from the level number,
 * the food ID and which tutorial keys are still absent, or deactivates the object. The static
 * isTutorial and CurrentStep are read by other scripts, for example TimeCooking6 holds back its
 * burn logic while isTutorial is set. SetStep is called from outside to advance, and the finish
 * methods clear the flag and store the completion key through DataSyncUtils.
 */
using UnityEngine;

public class TutorialRes6 : MonoBehaviour
{
    /// <summary>
    /// The first instance enabled is kept, and later ones do not replace it.
    /// </summary>
    public static TutorialRes6 instance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public static bool isTutorial;
    public GameObject handB1;

    void OnEnable()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Day one starts at step 0 only on level 161. Otherwise food IDs 2 to 5 map to steps 8 to
        // 11, and the first match wins.
        if(HasTutorial("TutorialPizzaDay1") && GameSetting.Num_Levels == 161)
        {
            isTutorial = true;
            SetStep(0);
        }
        else if(GameSetting.FoodID1 == 2 && HasTutorial("TutorialMozarella"))
        {
            isTutorial = true;
            CurrentStep = 8;
            SetStep(CurrentStep);
        }
        else if (GameSetting.FoodID1 == 3 && HasTutorial("TutorialPeppers"))
        {
            isTutorial = true;
            CurrentStep = 9;
            SetStep(CurrentStep);
        }
        else if (GameSetting.FoodID1 == 4 && HasTutorial("TutorialMushroom"))
        {
            isTutorial = true;
            CurrentStep = 10;
            SetStep(CurrentStep);
        }
        else if (GameSetting.FoodID1 == 5 && HasTutorial("TutorialPepperoni"))
        {
            isTutorial = true;
            CurrentStep = 11;
            SetStep(CurrentStep);
        }
        else
        {
            isTutorial = false;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Steps 0 to 11 record the step and show its overlay, and step 7 also resets handB1's
    /// DragButton6. Any other value is stored in CurrentStep with no change to the overlays.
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
                handB1.GetComponent<DragButton6>().ReSetTutorial();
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
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the chosen overlay and hides all others; an index outside Tutorial throws
    /// IndexOutOfRangeException.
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
    /// Day one writes both the chicken and the pizza day-one keys.
    /// </summary>
    public void FinishTutorialDay1()
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialChicken", 1);
        DataSyncUtils.SetInt("TutorialPizzaDay1", 1);
    }

    public void FinishTutorial(string style)
    {
        isTutorial = false;
        gameObject.SetActive(false);
        DataSyncUtils.SetInt(style, 1);
    }

    public void ClickCoin()
    {
        
    }

    /// <summary>
    /// Returns true whenever PlayerPrefs has no entry for the key, whatever value a present entry
    /// holds.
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
