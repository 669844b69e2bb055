/*
 * Holds static order-tracking state for the cake shop, shared by other scripts: per-cake counts in
 * 13 slots, canolli and cream counts, and two order lists. Start and ResetRandom both zero the
 * counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexFood8:MonoBehaviour
{
	public static List<int> listFoodAll;
	public static int numCanolli;
	public static int maxCanolli;
	public static int numCream;
	public static int maxCream;

	public static IndexFood8 instance;
	public static int[] ArrayNumCake = new int[13];
	public static int[] ArrayMaxCake = new int[13];
	public static List<int> listOrderFood = new List<int>();
	public static List<int> listOrderFoodSave = new List<int>();
	public static bool isCall;

	void Start()
	{
		instance = this;
		for(int i = 0; i < ArrayNumCake.Length; i++)
		{
			ArrayNumCake[i] = 0;
		}
		numCanolli = 0;
		numCream = 0;
	}

	public static void ResetRandom()
	{
		for(int i = 0; i < ArrayNumCake.Length; i++)
		{
			ArrayNumCake[i] = 0;
		}
		numCanolli = 0;
		numCream = 0;
		// Appends the saved orders without clearing, so entries already in listOrderFood stay
		// ahead of the copies.
		for(int i = 0; i < listOrderFoodSave.Count; i++)
		{
			listOrderFood.Add(listOrderFoodSave[i]);
		}

	}
}
