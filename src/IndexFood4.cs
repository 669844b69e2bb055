/*
 * Holds the sushi restaurant's order quotas, dish counters and order lists as statics, so any
 * script can read them without a reference. Start zeroes the counters, and ResetRandom zeroes them
 * again and then appends each saved order id to listOrderFood, after whatever it already holds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>The sushi restaurant's order quotas and order list, filled from MenuSushi before play.</summary>
public class IndexFood4 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    public static bool isCall;
    public static int maxSushi, maxSushi1, maxSushi2, maxSushi3, maxSushi4, maxSushi5, maxSushi6, maxSushi7, maxSushi8;
    public static int maxSushi9, maxSushi10, maxSushi11, maxSushi12, maxSushi13, maxSushi14, maxSushi15, maxSushi16;
    public static int maxSoup, maxSoup1, maxSoup2, maxTea;

    public static IndexFood4 instance;
    public static int numSushi, numSushi1, numSushi2, numSushi3, numSushi4, numSushi5, numSushi6, numSushi7, numSushi8;
    public static int numSushi9, numSushi10, numSushi11, numSushi12, numSushi13, numSushi14, numSushi15, numSushi16, numSushi31;
    public static int numSoup, numSoup1, numSoup2, numTea;

    private void Start()
    {
        instance = this;
        ResetCounts();
    }

    /// <summary>Starts the day's counts again and refills the order list from the saved one.</summary>
    public void ResetRandom()
    {
        ResetCounts();
        // Copies listOrderFoodSave in order onto the end of listOrderFood; an empty save list adds
        // nothing.
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }

    /// <summary>
    /// Zeroes only the num counters; the max quotas and both order lists keep their values.
    /// </summary>
    static void ResetCounts()
    {
        numSushi = numSushi1 = numSushi2 = numSushi3 = numSushi4 = numSushi5 = numSushi6 = numSushi7 = numSushi8 = 0;
        numSushi9 = numSushi10 = numSushi11 = numSushi12 = numSushi13 = numSushi14 = numSushi15 = numSushi16 = numSushi31 = 0;
        numSoup = numSoup1 = numSoup2 = numTea = 0;
    }
}
