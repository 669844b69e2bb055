/*
 * Runs a step-based tutorial overlay for the restaurant scene. On Start it picks one starting step
 * from whether a PlayerPrefs key for that tutorial is absent and from the level number or food IDs
 * in GameSetting; if none applies, it hides itself. SetStep stores the step in the public static
 * CurrentStep and usually calls ActiveTutorial, which shows one panel from the Tutorial array by
 * index. Some steps also change the scene's pan, dish and coke objects captured in OnEnable. The
 * Finish methods clear the static isTutorial, hide the object and write a completion key.
 */
using DG.Tweening;
using UnityEngine;

public class TutorialRestaurant1 : MonoBehaviour
{
  /// <summary>
  /// Set only by the first instance to be enabled; later instances leave it unchanged.
  /// </summary>
  public static TutorialRestaurant1 instance;
  public GameObject[] Tutorial;
  public static int CurrentStep;
  public static bool isTutorial;

  /// <summary>
  /// btnPanT1, btnDish1 and Coke are reassigned from GameManage every time the object is enabled,
  /// replacing any inspector values.
  /// </summary>
  public GameObject handB5, btnPanT1, btnDish1, Coke, starAnim;

  private void OnEnable()
  {
    if (instance == null)
    {
      instance = this;
    }
    // GameManage.instance must already exist, with at least one element in Round_Pan and in
    // ListDish_Bugger, before this object is enabled.
    btnPanT1 = GameManage.instance.Round_Pan[0];
    btnDish1 = GameManage.instance.ListDish_Bugger[0];
    Coke = GameManage.instance.Coke1;
  }

  private void Start()
  {
    // Conditions are checked in order and only the first match starts. With level 191 and no
    // seafood key, step 0 runs even if a food ID would also match. The possible starting steps are
    // 0 and 20 to 25.
    if (HasTutorial("TutorialSeafoodDay1") && GameSetting.Num_Levels == 191)
    {
      isTutorial = true;
      SetStep(0);
    }
    else if (GameSetting.FoodID2 == 1 && HasTutorial("TutorialShrimp"))
    {
      isTutorial = true;
      CurrentStep = 20;
      SetStep(20);
    }
    else if (GameSetting.FoodID1 == 1 && HasTutorial("TutorialMazine"))
    {
      isTutorial = true;
      CurrentStep = 21;
      SetStep(21);
    }
    else if (GameSetting.FoodID2 == 3 && HasTutorial("TutorialLettuce"))
    {
      isTutorial = true;
      CurrentStep = 22;
      SetStep(22);
    }
    else if (GameSetting.FoodID3 == 1 && HasTutorial("TutorialSoup"))
    {
      isTutorial = true;
      CurrentStep = 23;
      SetStep(23);
    }
    else if (GameSetting.FoodID2 == 2 && HasTutorial("TutorialSalad"))
    {
      isTutorial = true;
      CurrentStep = 24;
      SetStep(24);
    }
    else if (GameSetting.FoodID1 == 2 && HasTutorial("TutorialLemon"))
    {
      isTutorial = true;
      CurrentStep = 25;
      SetStep(25);
    }
    else
    {
      // No tutorial is pending, so the overlay is switched off for this session.
      isTutorial = false;
      gameObject.SetActive(false);
    }
  }

  public void SetStep(int step)
  {
    // Each case sets CurrentStep again. For steps 14, 15 and 16 the case sets it to 12, while
    // panel 14, 15 or 16 is still shown. A step with no case, such as 26, only sets CurrentStep
    // and changes no panel.
    CurrentStep = step;

    DragOrderFood5 dragOrder;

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
        // Step 3 keeps panel 2 on screen and only swaps its bubble text and shows the hand image.
        Tutorial[2].transform.Find("Image/bubble/Text").gameObject.SetActive(false);
        Tutorial[2].transform.Find("Image/bubble/Text1").gameObject.SetActive(true);
        Tutorial[2].transform.Find("hand/Image").gameObject.SetActive(true);
        break;

      case 4:
        CurrentStep = 4;
        ActiveTutorial(step);
        dragOrder = Tutorial[4].transform.Find("btnDish1").GetComponent<DragOrderFood5>();
        dragOrder.idFood = 1;
        // The dish pulses to 1.2 by 1.1 over 0.3 s with easeInBack, then returns to normal scale
        // over 0.3 s.
        LeanTween.scale(dragOrder.gameObject, new Vector3(1.2f, 1.1f, 1f), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(delegate
        {
          LeanTween.scale(dragOrder.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
        });
        btnPanT1.GetComponent<DragButton5>().MeatCompletel = false;
        btnDish1.transform.Find("Fish").gameObject.SetActive(false);
        break;

      case 5:
        CurrentStep = 5;
        ActiveTutorial(step);
        btnDish1.transform.Find("Fish").gameObject.SetActive(false);
        break;

      case 6:
        CurrentStep = 6;
        ActiveTutorial(step);
        break;

      case 7:
        CurrentStep = 7;
        ActiveTutorial(step);

        DragOrderFood5 b = Tutorial[7].transform.Find("Coke").GetComponent<DragOrderFood5>();
        b.idFood = 9;
        // The path is built from GameSetting.Soda3Up; for example, 2 loads "Restaurant1/Up2/Soda"
        // from Resources.
        b.gameObject.transform.Find("Glass").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Restaurant1/Up" + GameSetting.Soda3Up + "/Soda");
        // The scene's coke stays hidden during step 7 and is shown again by step 8.
        Coke.SetActive(false);

        break;

      case 8:
        CurrentStep = 8;
        ActiveTutorial(step);
        Coke.SetActive(true);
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
        DragButton5 c = Tutorial[11].transform.Find("btnPanT1").GetComponent<DragButton5>();
        c.burn = true;
        break;

      case 12:
        CurrentStep = 12;
        ActiveTutorial(step);

        DragOrderFood5 d = Tutorial[12].transform.Find("btnDish1").GetComponent<DragOrderFood5>();
        d.idFood = 1;
        break;

      case 13:
        CurrentStep = 13;
        ActiveTutorial(step);
        break;

      case 14:
        CurrentStep = 12;
        ActiveTutorial(step);
        break;

      case 15:
        CurrentStep = 12;
        ActiveTutorial(step);
        break;

      case 16:
        CurrentStep = 12;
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

      case 19:
        CurrentStep = 19;
        ActiveTutorial(step);
        break;

      case 20:
        CurrentStep = 20;
        ActiveTutorial(step);
        break;

      case 21:
        CurrentStep = 21;
        ActiveTutorial(step);
        break;

      case 22:
        CurrentStep = 22;
        ActiveTutorial(step);
        break;

      case 23:
        CurrentStep = 23;
        ActiveTutorial(step);
        break;

      case 24:
        CurrentStep = 24;
        ActiveTutorial(step);
        break;

      case 25:
        CurrentStep = 25;
        ActiveTutorial(step);
        break;

      case 27:
        CurrentStep = 27;
        ActiveTutorial(step);
        break;
    }
  }

  public void ActiveTutorial(int number)
  {
    // The number must be a valid index into Tutorial. The target panel is turned on first and
    // every other panel is then turned off, so only that one stays active.
    Tutorial[number].SetActive(true);

    for (int i = 0; i < Tutorial.Length; i++)
    {
      if (i != number)
      {
        Tutorial[i].SetActive(false);
      }
    }
  }

  public void FinishTutorialDay1()
  {
    isTutorial = false;
    gameObject.SetActive(false);
    // Has the same effect as FinishTutorial("TutorialSeafoodDay1").
    DataSyncUtils.SetInt("TutorialSeafoodDay1", 1);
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

  public static bool HasTutorial(string style)
  {
    // Returns true when the key is missing from PlayerPrefs; the stored value itself is never
    // checked.
    return !PlayerPrefs.HasKey(style);
  }
}
