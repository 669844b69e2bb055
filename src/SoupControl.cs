/*
 * Each time the object is enabled, resets its image to soup-1 and its drag id to 33.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoupControl : MonoBehaviour {
	public int index;
    [SerializeField]
	private Image imageSoup;
	void OnEnable()
	{
        imageSoup.sprite = FoodManage4.instance.GetSPriteAtlas("soup-1",1);
		gameObject.GetComponent<DragOderFood4>().idFood = 33;
	}
}
