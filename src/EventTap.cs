/*
 * Resets the shared TapMenu timer to zero whenever this object is clicked.
 */
using UnityEngine;

public class EventTap : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnMouseDown()
	{
		TapMenu.intance.timecount = 0f;
	}
}
