using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies a served Mexican dish to _target, then destroys itself. A soda (12) and a guacamole (13)
/// take their sprites from FoodManage1; other ids keep their own picture.
/// </summary>
public class MoveOrder2 : MonoBehaviour
{
    public Transform _target;
    public int idFood;

    private void Start()
    {
        if (idFood == 12)
        {
            GetComponent<Image>().sprite = FoodManage1.instance.imgSoda0;
        }
        else if (idFood == 13)
        {
            GetComponent<Image>().sprite = FoodManage1.instance.imgGuacamol;
        }
        LeanTween.move(gameObject, _target.transform.position, 0.25f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
