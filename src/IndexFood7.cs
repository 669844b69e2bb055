using System.Collections.Generic;
using UnityEngine;

/// <summary>The deli's order quotas and order list, filled from MenuSubway before play.</summary>
public class IndexFood7 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    public static bool isCall;
    public static int maxSubway, maxSubway1, maxSubway2, maxSubway3, maxSubway4, maxSubway5, maxSubway6, maxSubway7;
    public static int maxCoca, maxDonut, maxSoup;

    public static int[] ArrayNumSubway = new int[8];
    public static int numCoca, numDonut, numSoup;

    /// <summary>Zeroes the counts and appends the saved orders, as IndexFood8 does.</summary>
    public static void ResetRandom()
    {
        for (int i = 0; i < ArrayNumSubway.Length; i++)
        {
            ArrayNumSubway[i] = 0;
        }
        numCoca = 0;
        numDonut = 0;
        numSoup = 0;
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
}
