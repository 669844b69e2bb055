/*
 * Draws one sushi order plate from its numSushi value, which ShowOrderSushi writes before the
 * plate starts. The plate, wasabi and ginger images take atlas sprites whose levels come from
 * GameSetting. numSushi then picks the sushi sprite and which extras are shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class SushiOrder : MonoBehaviour {
	/// <summary>
	/// Expected range is 1–32. Values 1–8 use atlas sprite sushi-n, and 9–16 reuse the sprite of
	/// n−8 and show wasabi. Values 17–24 load sprite n−16 from Resources and show ginger, while
	/// 25–32 load sprite n−24 and show both; for example 27 loads sushi-3 with both shown.
	/// </summary>
	public int numSushi;
	public Image dish, sushi,wasabi,ginger;
	// Use this for initialization
	void Start () {
		// Dish level 4 uses the level-3 plate sprite, so 4 maps to 3 and every other value passes
		// through unchanged.
		int idDish = GameSetting.Dish_Bugger_Num;
		if (idDish == 4)
		{
			idDish = 3;
		}
		dish.sprite = FoodManage4.instance.GetSPriteAtlas("dish-sushi",idDish);
		wasabi.sprite = FoodManage4.instance.GetSPriteAtlas("wasabi", GameSetting.WasabiUp);
		ginger.sprite = FoodManage4.instance.GetSPriteAtlas("ginger", GameSetting.GingerUp);
		// numSushi is read once here, so a later change does not redraw the plate. This method
		// only switches wasabi and ginger on and never off, so whether they start hidden depends
		// on the object's initial setup. Values outside 1–32 leave the sushi image unchanged.
		switch (numSushi)
		{
				case 1:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-1",1);
				break;
				case 2:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-2",1);
				break;
				case 3:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-3",1);
				break;
				case 4:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-4",1);
				break;
				case 5:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-5",1);
				break;
				case 6:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-6",1);
				break;
				case 7:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-7",1);
				break;
				case 8:
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-8",1);
				break;
				case 9: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-1",1);
				wasabi.gameObject.SetActive(true);

				break;
				case 10: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-2",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 11: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-3",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 12: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-4",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 13: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-5",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 14: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-6",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 15: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-7",1);
				wasabi.gameObject.SetActive(true);
				break;
				case 16: 
				sushi.sprite = FoodManage4.instance.GetSPriteAtlas("sushi-8",1);
				wasabi.gameObject.SetActive(true);

				break;
				case 17:
				// Resources.Load returns null when no sprite exists at the path, which would leave
				// the image empty.
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-1");
				ginger.gameObject.SetActive(true);
				break;
				case 18:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-2");
				ginger.gameObject.SetActive(true);
				break;
				case 19:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-3");
				ginger.gameObject.SetActive(true);
				break;
				case 20:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-4");
				ginger.gameObject.SetActive(true);
				break;
				case 21:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-5");
				ginger.gameObject.SetActive(true);
				break;
				case 22:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-6");
				ginger.gameObject.SetActive(true);
				break;
				case 23:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-7");
				ginger.gameObject.SetActive(true);
				break;
				case 24:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-8");
				ginger.gameObject.SetActive(true);
				break;
				case 25:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-1");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 26:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-2");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 27:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-3");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 28:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-4");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 29:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-5");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 30:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-6");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 31:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-7");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
				case 32:
				sushi.sprite = Resources.Load<Sprite>("Restaurant4/Up1/sushi-8");
				wasabi.gameObject.SetActive(true);
				ginger.gameObject.SetActive(true);
				break;
		}
	}
}
