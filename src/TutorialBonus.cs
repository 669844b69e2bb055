/*
 * Walks the player through the bonus-level tutorial. SetStep shows one panel from Tutorial, and at
 * step 1 it lifts the bonus level above the map with its own Canvas and adds a pointing hand,
 * which step 2 lowers and hides again. While this component is active, Update hides the starter
 * pack and the map tutorial every frame. FinishTutorialBonus stores the completion flag and
 * deactivates the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialBonus : MonoBehaviour {
    public const string keyTutorialBonus = "keyTutorialBonus";
    public static TutorialBonus intance;
    GameObject scrollRectMap;
    public static bool isTutorialBonus=false;
    public GameObject[] Tutorial;
    public static int currentStep;
    public DragSelectLevel dragSelect;
    private GameObject lvBonus, handBonus;
    void Start ()
    {
        intance = this;
        // lvBonus is the DragSelectLevel's object, so dragSelect must be assigned before Start.
        lvBonus = dragSelect.gameObject;
        scrollRectMap = GameObject.Find("Canvas/Map");
        LoadData.fromUgrade = false;
    }

    public void SetStep(int step)
    {
        currentStep = step;
        isTutorialBonus = true;
        switch (step)
        {
            case 0:
                ActiveStep(0);
                break;
            case 1:
                ActiveStep(1);
                // A nested Canvas with overrideSorting draws the bonus level above the overlay at
                // order 6, with its gem at 7; the GraphicRaycaster lets that Canvas receive
                // clicks.
                lvBonus.AddComponent<Canvas>();
                lvBonus.AddComponent<GraphicRaycaster>();
                lvBonus.GetComponent<GraphicRaycaster>().ignoreReversedGraphics = true;
                lvBonus.GetComponent<Canvas>().overrideSorting = true;
                lvBonus.GetComponent<Canvas>().sortingOrder = 6;
                lvBonus.transform.Find("Bonuslv/BonusGem").gameObject.GetComponent<Canvas>().sortingOrder = 7;

                handBonus = Instantiate(Resources.Load("Prefab/Tutorial/handBonus"), Vector3.one, Quaternion.identity) as GameObject;
                handBonus.transform.parent = lvBonus.transform;
                handBonus.name = "handBonus";
                handBonus.transform.localScale = Vector3.one;
                handBonus.transform.localPosition = new Vector3(0, 15, 0);
                handBonus.SetActive(true);
                break;
            case 2:
                ActiveStep(2);
                // Step 2 uses the Canvas and hand that step 1 created; lowering the orders to 1
                // and 2 puts the level back beneath the overlay.
                lvBonus.GetComponent<Canvas>().sortingOrder = 1;
                lvBonus.transform.Find("Bonuslv/BonusGem").gameObject.GetComponent<Canvas>().sortingOrder = 2;
                handBonus.SetActive(false);
                break;
            case 3:
                ActiveStep(3);
                break;
        }
    }

    public void ActiveStep(int number)
    {
        // Activates the chosen panel and deactivates every other one.
        Tutorial[number].SetActive(true);
        for(int i=0;i<Tutorial.Length;i++)
        {
          if(i!=number)
                Tutorial[i].SetActive(false);  
        }
    }

    public void FinishTutorialBonus()
    {
        DataSyncUtils.SetInt(keyTutorialBonus, 1);
        isTutorialBonus = false;
        this.gameObject.SetActive(false);
    }

    void Update () {
		if(StarterPackControler.intance)
            StarterPackControler.intance.gameObject.SetActive(false);
        if (TutorialMap.instance)
            TutorialMap.instance.gameObject.SetActive(false);
	}

}
