/*
 * Shows the player's star count against the stars needed to unlock a restaurant. When the
 * requirement is met, it plays the unlock tween and the flight animation. EnoughToUnlock reads the
 * saved level count and current stars and compares them with fixed thresholds chosen by restaurant
 * id.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UnlockLevel : MonoBehaviour
{
	public int numStardUnlock;
	public Text txtCard;
	public DOTweenAnimation tweenAnimation;
	public RestaurantId restaurantId;
	public GameObject animationFlight;

	void Start()
	{

	}
	public void ClickUnlock()
	{

		Debug.LogError("unlock level");
	}

	public void UpdateText()
	{

		// For example, 12 stars with numStardUnlock of 17 gives "12/17".
		txtCard.text = GameConstan.GetStar() + "/" + numStardUnlock;
		if (EnoughToUnlock())
		{
			tweenAnimation.DOPlay();
			animationFlight.SetActive(true);
		}
	}

	bool EnoughToUnlock()
	{

		int idRestaurant = restaurantId.idRestaurant;
		// The saved value minus one; a missing key gives the default 1, so level is 0.
		int level = PlayerPrefsX.GetInt("Levels", 1) - 1;
		int star = GameConstan.GetStar();
		bool isReturn = false;
		// The level has to equal the threshold exactly; for restaurant 3, level 40 with 45 stars
		// returns true, but level 41 does not. Ids outside 2–9 always return false.
		switch (idRestaurant)
		{
			case 2:
				if (level == 15 && star >= 17)
				{
					isReturn = true;
				}
				break;
			case 3:
				if (level == 40 && star >= 45)
				{
					isReturn = true;
				}
				break;
			case 4:
				if (level == 70 && star >= 65)
				{
					isReturn = true;
				}
				break;
			case 5:
				if (level == 100 && star >= 65)
				{
					isReturn = true;
				}
				break;
			case 6:
				if (level == 130 && star >= 65)
				{
					isReturn = true;
				}
				break;
			case 7:
				if (level == 160 && star >= 65)
				{
					isReturn = true;
				}
				break;
			case 8:
				if (level == 190 && star >= 65)
				{
					isReturn = true;
				}
				break;
			case 9:
				if (level == 220 && star >= 65)
				{
					isReturn = true;
				}
				break;
			default:
				break;
		}
		return isReturn;
	}
}
