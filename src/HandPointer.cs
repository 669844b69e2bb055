/*
 * Handles a press on the tutorial hand. On tutorial step 5, if the fourth entry of
 * GameManage.coins is showing, it collects that coin at the pointer's world position and finishes
 * the day-one tutorial. Every other step does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HandPointer : MonoBehaviour, IPointerDownHandler
{
    void Start()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (TutorialController.CurrentStep)
        {
            case 5:
            {
                GameObject obj = GameManage.instance.coins[3].gameObject;
                if (obj.activeSelf)
                {
                    Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    obj.GetComponent<CoinsEffect>().ClickCoin(worldPoint);
                    TutorialController.instance.FinishTutorialDay1();
                }
                break;
            }
            case 7:

                break;
            default:
                break;
        }
    }
}
