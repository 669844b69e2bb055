/*
 * Shows a served item and flies it to _target, then destroys it. Start picks the sprite from
 * FoodManage2 by idFood and wraps the item in a new "Parent" object at the same position. It then
 * raises its draw order through its Canvas and tweens it there in a quarter second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MoveOrder3 : MonoBehaviour
{
    public Transform _target;
    public int idFood;
    private void OnEnable()
    {
    }
    void Start()
    {
        // Id mapping: 1 to 5 use ListVanilla[id-1], 6 to 10 use ListChocolate[id-6], 11 uses the
        // donut hole and 12 uses the coffee cup. Ids above 12 keep the sprite they already have.
        if (idFood < 6)
            this.gameObject.GetComponent<Image>().sprite = FoodManage2.instance.ListVanilla[idFood - 1];
        else if (idFood < 11)
            this.gameObject.GetComponent<Image>().sprite = FoodManage2.instance.ListChocolate[idFood - 6];
        else if (idFood == 11)
            this.gameObject.GetComponent<Image>().sprite = FoodManage2.instance.donutHole;
        else if (idFood == 12)
            this.gameObject.GetComponent<Image>().sprite = FoodManage2.instance.coffe1;

        GameObject parentDonut = new GameObject("Parent");
        parentDonut.transform.SetParent(transform.parent);
        parentDonut.transform.position = transform.position;

        // The wrapper was placed at this object's world position first, so reparenting under it
        // does not move the item.
        transform.SetParent(parentDonut.transform);
        gameObject.GetComponent<Canvas>().overrideSorting = true;
        gameObject.GetComponent<Canvas>().sortingOrder = 4;
        if (TutorialController.isTutorial == true)
        {
            // During the tutorial the wrapper becomes the first sibling under the original parent.
            parentDonut.transform.SetSiblingIndex(0);
        }

        float timeMoveBase = 0.25f;
        // setUseEstimatedTime makes the move run on real time, so it still plays while
        // Time.timeScale is 0. The item is destroyed once it arrives just left of the target.
        LeanTween.move(this.gameObject,
            _target.transform.position + new Vector3(-0.15f, 0, 0),
            timeMoveBase).setUseEstimatedTime(true)
            .setOnComplete(delegate ()
            {
                Destroy(this.gameObject);
                Destroy(parentDonut);
            }
            );
    }
}
