/*
 * Start chooses which upgrade tutorial to show. At level 5 it begins at step 0 when PlayerPrefs
 * lacks TutorialUpgrade1, or at step 2 when it lacks only TutorialUpgrade. Failing both, it begins
 * at step 7 when hasTutorialLost is set and TutorialLost is absent. SetStep records the step and
 * shows only that panel. Each finish method persists its key, clears isTutorial and hides the
 * object.
 */
using UnityEngine;

public class TutorialUpgrade : MonoBehaviour
{
    public static bool isTutorial;
    /// <summary>
    /// An instance field, while the other tutorial classes keep their step in a static.
    /// </summary>
    public int currentStep;
    public static TutorialUpgrade instance;
    public GameObject[] Tutorial;
    public GameObject pan1, popUp1;
    public static bool hasTutorialLost;
    // Use this for initialization
    void Start()
    {
        instance = this;
        // If no branch matches, no step is shown and the static isTutorial keeps its previous
        // value.
        if (!PlayerPrefs.HasKey("TutorialUpgrade1") && GameSetting.Num_Levels == 5)
        {
            isTutorial = true;
            SetStep(0);
        }
        else if (!PlayerPrefs.HasKey("TutorialUpgrade") && GameSetting.Num_Levels == 5)
        {
            isTutorial = true;
            SetStep(2);
        }
        else if (hasTutorialLost && !PlayerPrefs.HasKey("TutorialLost"))
        {
            isTutorial = true;
            SetStep(7);
        }
    }
    public void SetStep(int step)
    {
        currentStep = step;
        switch (step)
        {
            case 0:
                currentStep = 0;
                ActiveStep(0);
                break;
            case 1:
                currentStep = 1;
                ActiveStep(1);

                break;
            case 2:
                currentStep = 2;
                ActiveStep(2);
                // Reaching step 2 persists TutorialUpgrade1.
                DataSyncUtils.SetInt("TutorialUpgrade1", 1);
                break;
            case 3:
                currentStep = 3;
                ActiveStep(3);
                break;
            case 4:
                currentStep = 4;
                ActiveStep(4);
                break;
            case 5:
                currentStep = 5;
                ActiveStep(5);
                UnityAnalyticsManager.tutorial_08();
                break;
            case 6:
                currentStep = 6;
                ActiveStep(6);
                break;
            case 7:
                currentStep = 7;
                ActiveStep(7);
                break;
            case 8:
                currentStep = 8;
                ActiveStep(8);
                break;
            case 9:
                currentStep = 9;
                ActiveStep(9);
                break;
            case 10:
                // currentStep has already been set to 10 above when this returns, but the panels
                // stay as they were.
                if (UpgradeManage.isEffectUpgrade) return;
                currentStep = 10;
                ActiveStep(10);
                break;

            default:
                break;
        }
    }
    public void ActiveStep(int number)
    {
        // Shows the chosen panel, then hides every other one; no slot may be null.
        Tutorial[number].SetActive(true);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            if (i != number)
            {
                Tutorial[i].SetActive(false);
            }
        }
    }


    public void FinishTutorial()
    {
        DataSyncUtils.SetInt("TutorialUpgrade", 1);

        isTutorial = false;
        gameObject.SetActive(false);

    }

    public void FinishUpgradeCoke()
    {
        DataSyncUtils.SetInt("TutorialUpgradeCoke", 1);

        isTutorial = false;
        gameObject.SetActive(false);

    }
    public void FinishTutorialLost()
    {
        DataSyncUtils.SetInt("TutorialLost", 1);
        isTutorial = false;
        gameObject.SetActive(false);
        // Pays 500 coins, reports them to both analytics and Firebase tracking, and refreshes the
        // top bar.
        GameConstan.AddCoin(500, true);
        UnityAnalyticsManager.Coin_earning(500);
        TopBarMap.instance.updateCoinGem();
        MyFirebaseTracking.CoinChange(EVENT_COIN.FINISH_TUTORIAL_LOSE, addCoin: 500);
    }
}
