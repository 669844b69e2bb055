/*
 * Flies an order icon to _target and destroys it on arrival, first swapping in the soda or chicken
 * sprite for ids 13 and 14.
 */
using UnityEngine;

public class MoveOrder6 : MonoBehaviour {
    public Transform _target;

    public int idFood;

    private void OnEnable() {
        if (idFood == 13) {
            GetComponent<UnityEngine.UI.Image>().sprite = FoodManager6.instance._soda;
        }

        if (idFood == 14) {
            GetComponent<UnityEngine.UI.Image>().sprite = FoodManager6.instance._orderChicken;
        }
    }

    private void Start() {
        // Wraps the icon in a new parent at its own position, so the wrapper can be reordered
        // among its siblings and is destroyed together with the icon.
        GameObject parentObject = new GameObject("Parent");
        parentObject.transform.SetParent(transform.parent);
        parentObject.transform.position = transform.position;

        transform.SetParent(parentObject.transform);

        gameObject.GetComponent<Canvas>().overrideSorting = true;
        gameObject.GetComponent<Canvas>().sortingOrder = 4;

        if (TutorialController.isTutorial) {
            parentObject.transform.SetSiblingIndex(0);
        }

        float timeTarget = 0.25f;
        // Estimated time runs on real time, so the 0.25 s flight still finishes while MenuPizza
        // holds Time.timeScale at 0; the end point is 0.15 units left of the target.
        LeanTween.move(gameObject, _target.transform.position + new Vector3(-0.15f, 0, 0), timeTarget).setUseEstimatedTime(true).setOnComplete(() => {
            Destroy(gameObject);
            Destroy(parentObject);
        });
    }

    private void onComplete() {
        Destroy(gameObject);
    }
}
