/*
 * Flies an ordered item to its target over 0.25 seconds of unscaled time and then destroys it.
 * Before the flight it swaps in the canolli sprite from FoodManager8 for id 13, or the cream
 * sprite for id 14.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.MiniJSON;
using I2.Loc;

public class MoveOrder8 : MonoBehaviour
{
	public Transform _target;
	public int idFood;

	void OnEnable()
	{
	}
	void Start () 
	{
		if(idFood == 13)
		{
			base.gameObject.transform.GetChild(0).GetComponent<Image>().sprite=      FoodManager8.intance.canolli;
		}
		else if(idFood == 14)
		{
			base.gameObject.GetComponent<Image>().sprite = FoodManager8.intance.cream1;
		}

		// The item is wrapped in a new "Parent" object at its own position under its old parent.
		// The item must carry a Canvas, whose override sorting at order 4 draws it above ordinary
		// UI.
		GameObject parent = new GameObject("Parent");
		parent.transform.SetParent(this.transform.parent);
		parent.transform.position = this.transform.position;
		this.transform.SetParent(parent.transform);
		gameObject.GetComponent<Canvas>().overrideSorting = true;
		gameObject.GetComponent<Canvas>().sortingOrder = 4;

		if(TutorialController.isTutorial)
			parent.transform.SetSiblingIndex(0);
		
		float waveTime = 0.25f;
		// The target is offset 0.15 units to the left. Estimated time keeps the move running even
		// when timeScale is zero.
		LeanTween.move(gameObject, _target.transform.position + new Vector3(-0.15f,0,0) , waveTime).setUseEstimatedTime(true).setOnComplete(()=>{
			Destroy(gameObject);
			Destroy(parent);
		});
	}
}
