/*
 * Picks the glass sprite in Start from whichever food-manager singleton exists in the scene. The
 * managers are tested in a fixed order, so if several exist, the first one found decides the
 * sprite. If none exist, the image keeps its scene sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlassControl : MonoBehaviour
{
    [SerializeField]
    private Image imageGlass;

	void OnEnable()
	{

	}

	void Start()
	{
        if (FoodManage.instance)
        {
            // Coca
            imageGlass.sprite = FoodManage.instance.imgCoca;
        }
        else if (FoodManager7.intance)
        {
            imageGlass.sprite = FoodManager7.intance.soda1;
        }
        else if (FoodManage1.instance)
        {
            // Soda
            imageGlass.sprite = FoodManage1.instance.imgSoda0;
        }
        else if (FoodManager8.intance)
        {
            imageGlass.sprite = FoodManager8.intance.cream1;
        }
        else if (FoodManage2.instance)
        {
            // Coffee
            imageGlass.sprite = FoodManage2.instance.coffe1;
        }
        else if (FoodManager5.instance)
        {
            imageGlass.sprite = FoodManager5.instance.soda1;
        }
        else if (FoodManage4.instance)
        {
            // Tea
            imageGlass.sprite = FoodManage4.instance.GetSPriteAtlas("tea", GameSetting.TeaUp);
        }
    }
}
