/*
 * Runs the burger level's tutorials as a row of step panels, showing only one at a time. Start
 * picks the first tutorial whose key is not yet in PlayerPrefs: the day-one flow on level 101, or
 * a food-specific tutorial when that food is in play. Otherwise it turns the object off. Other
 * scripts read the static isTutorial and CurrentStep and call SetStep on the static instance to
 * move on. The Finish methods turn the object off and store a flag under the tutorial's key
 * through DataSyncUtils.
 */
using UnityEngine;

public class TutorialRes7 : MonoBehaviour
{
    /// <summary>
    /// The first TutorialRes7 enabled claims this, and later ones do not replace it.
    /// </summary>
    public static TutorialRes7 instance;

    public GameObject[] Tutorial;

    /// <summary>
    /// Static, so the step and the flag below are shared by every script that checks them without a
    /// reference.
    /// </summary>
    public static int CurrentStep;

    public static bool isTutorial;

    /// <summary>
    /// Hand objects with a DragButton7 whose first sw entry is linked to the first burger dish at
    /// steps 3 and 10.
    /// </summary>
    public GameObject handB3;

    public GameObject handB10;

    protected GameManage _manage;

    protected GameManage Manage
    {
        get
        {
            if (this._manage == null)
            {
                this._manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return this._manage;
        }
    }

    private void OnEnable()
    {
        if (TutorialRes7.instance == null)
        {
            TutorialRes7.instance = this;
        }
    }

    private void Start()
    {
        // The checks run in order and the first match wins, so at most one tutorial starts per
        // Start call. The day-one flow takes priority over the food tutorials.
        if (TutorialRes7.HasTutorial("TutorialSubwayDay1") && GameSetting.Num_Levels == 101)
        {
            TutorialRes7.isTutorial = true;
            this.SetStep(0);
            return;
        }
        if (GameSetting.FoodID2 == 1 && TutorialRes7.HasTutorial("TutorialDonut7"))
        {
            TutorialRes7.isTutorial = true;
            TutorialRes7.CurrentStep = 5;
            this.SetStep(5);
            return;
        }
        if (GameSetting.FoodID1 == 3 && TutorialRes7.HasTutorial("TutorialCheese7"))
        {
            TutorialRes7.isTutorial = true;
            TutorialRes7.CurrentStep = 6;
            this.SetStep(6);
            return;
        }
        if (GameSetting.FoodID1 == 4 && TutorialRes7.HasTutorial("TutorialTomato7"))
        {
            TutorialRes7.isTutorial = true;
            TutorialRes7.CurrentStep = 7;
            this.SetStep(7);
            return;
        }
        if (GameSetting.FoodID3 == 1 && TutorialRes7.HasTutorial("TutorialSoup7"))
        {
            TutorialRes7.isTutorial = true;
            TutorialRes7.CurrentStep = 8;
            this.SetStep(9);
            return;
        }
        TutorialRes7.isTutorial = false;
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the step and shows its panel. A step outside 0 to 10 only changes CurrentStep and
    /// leaves the panels as they were.
    /// </summary>
    public void SetStep(int step)
    {
        TutorialRes7.CurrentStep = step;
        switch (step)
        {
            case 0:
                TutorialRes7.CurrentStep = 0;
                this.ActiveTutorial(step);
                break;
            case 1:
                TutorialRes7.CurrentStep = 1;
                this.ActiveTutorial(step);
                break;
            case 2:
                TutorialRes7.CurrentStep = 2;
                this.ActiveTutorial(step);
                break;
            case 3:
                TutorialRes7.CurrentStep = 3;
                this.ActiveTutorial(step);
                // Requires ListDish_Bugger[0] to have at least two children, since GetChild(1)
                // throws otherwise.
                this.handB3.GetComponent<DragButton7>().sw[0] = this.Manage.ListDish_Bugger[0].transform.GetChild(1).GetComponent<ImageSW>();
                break;
            case 4:
                TutorialRes7.CurrentStep = 4;
                this.ActiveTutorial(step);
                break;
            case 5:
                TutorialRes7.CurrentStep = 5;
                this.ActiveTutorial(step);
                break;
            case 6:
                TutorialRes7.CurrentStep = 6;
                this.ActiveTutorial(step);
                break;
            case 7:
                TutorialRes7.CurrentStep = 7;
                this.ActiveTutorial(step);
                break;
            case 8:
                TutorialRes7.CurrentStep = 8;
                this.ActiveTutorial(step);
                break;
            case 9:
                TutorialRes7.CurrentStep = 9;
                this.ActiveTutorial(step);
                break;
            case 10:
                TutorialRes7.CurrentStep = 10;
                this.ActiveTutorial(step);
                this.handB10.GetComponent<DragButton7>().sw[0] = this.Manage.ListDish_Bugger[0].transform.GetChild(1).GetComponent<ImageSW>();
                break;
        }
    }

    /// <summary>
    /// number must be a valid index into Tutorial. The target panel is turned on first, then every
    /// other panel is turned off.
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

    /// <summary>
    /// Stores both the TutorialSalad7 and TutorialSubwayDay1 keys, so neither of these tutorials
    /// starts again through HasTutorial.
    /// </summary>
    public void FinishTutorialDay1()
    {
        TutorialRes7.isTutorial = false;
        base.gameObject.SetActive(false);
        DataSyncUtils.SetInt("TutorialSalad7", 1);
        DataSyncUtils.SetInt("TutorialSubwayDay1", 1);
    }

    public void FinishTutorial(string style)
    {
        TutorialRes7.isTutorial = false;
        base.gameObject.SetActive(false);
        DataSyncUtils.SetInt(style, 1);
    }

    public void ClickCoin()
    {
    }

    /// <summary>
    /// True while no key with this name exists; the stored value is never read.
    /// </summary>
    public static bool HasTutorial(string style)
    {
        return !PlayerPrefs.HasKey(style);
    }
}
