/*
 * Holds static order and stock counters for the waffle, cookie and drink lines, shared by every
 * script through the class. The per-slot counts and numBeer are zeroed at Start and by
 * ResetRandom.
 */
using UnityEngine;
using System.Collections.Generic;

public class IndexFood9 : MonoBehaviour {

	public static int[] ArrayNumWaffle = new int[4];
	public static int[] ArrayMaxWaffle = new int[4];
	public static int[] ArrayNumCookie = new int[4];
	public static int[] ArrayMaxCookie = new int[4];
	public static List<int> listOrderFood = new List<int>();
	public static List<int> listOrderFoodSave = new List<int>();
	public static List<int> listFoodAll;
	public static int numBeer;
	public static int maxBeer;
	public static IndexFood9 instance;
	public static bool isCall = false;

	void Start () 
	{
		instance = this;
		for (int i = 0; i < ArrayNumWaffle.Length; i++)
		{
			ArrayNumWaffle[i] = 0;
		}
		for (int i = 0; i < ArrayNumCookie.Length; i++)
		{
			ArrayNumCookie[i] = 0;
		}
		numBeer = 0;
	}
	/// <summary>
	/// Clears the counts, then appends the saved orders to listOrderFood without emptying it first,
	/// so any orders already there stay ahead of the saved ones.
	/// </summary>
	public static void ResetRandom()
	{
		numBeer = 0;
		for (int i = 0; i < ArrayNumWaffle.Length; i++)
		{
			ArrayNumWaffle[i] = 0;
		}
		for (int i = 0; i < ArrayNumCookie.Length; i++)
		{
			ArrayNumCookie[i] = 0;
		}
		for (int i = 0; i < listOrderFoodSave.Count; i++)
		{
			listOrderFood.Add(listOrderFoodSave[i]);
		}
	}
}
