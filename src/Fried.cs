/*
 * Dish image that pops in each time it is enabled, scaling to 1.15 by 1.1 and back over 0.4
 * seconds. It also records itself in the static intance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fried : MonoBehaviour
{
    public int index;
    public static Fried intance;
    private void OnEnable()
    {
        intance = this;
        LeanTween.scale(gameObject, new Vector3(1.15f, 1.1f, 1f), 0.2f).setOnComplete(() => {
            LeanTween.scale(gameObject, Vector3.one, 0.2f);
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        // The sprite comes from the first food manager found, in this fixed order. If none exists,
        // the Image keeps its current sprite.
        if (FoodManage1.instance)
        {
            gameObject.GetComponent<Image>().sprite = FoodManage1.instance.imgGuacamol;
        }
        else if (FoodManager5.instance)
        {
            gameObject.GetComponent<Image>().sprite = FoodManager5.instance.soup;
        }
        else if (FoodManager6.instance)
        {
            gameObject.GetComponent<Image>().sprite = FoodManager6.instance._chicken;
        }
        else if (FoodManager7.intance)
        {
            gameObject.GetComponent<Image>().sprite = FoodManager7.intance.soup;
        }
        else if (FoodManage2.instance)
        {
            gameObject.GetComponent<Image>().sprite = FoodManage2.instance.donutHole;
        }
    }
}
