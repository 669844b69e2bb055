/*
 * Flies a served item to its target. It moves the item into a new holder under its old parent and
 * draws it above the UI through a sorting override. Then it tweens the item over 0.25 seconds, on
 * real time, to just left of the target and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveOrder9 : MonoBehaviour 
{
	public Transform _target;
	public int idFood;

	void OnEnable()
	{
	}
	void Start () 
	{
		// For id 7 the image is replaced with the drink sprite at its current level.
		if (idFood == 7)
		{
			gameObject.GetComponent<Image>().sprite = FoodManager9.instance.beer;
		}
		GameObject final = new GameObject("Parent");
		final.transform.SetParent(transform.parent);
		final.transform.position = transform.position;
		transform.SetParent(final.transform);
		gameObject.GetComponent<Canvas>().overrideSorting = true;
		gameObject.GetComponent<Canvas>().sortingOrder = 4;
		float time = 0.25f;
		LeanTween.move(gameObject, _target.transform.position + new Vector3(-0.15f,0,0), time).setUseEstimatedTime(true).setOnComplete(() =>
		{
			Destroy(gameObject);
			Destroy(final);
		});
	}
}
