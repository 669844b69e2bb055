using System.Collections.Generic;
using UnityEngine;

/// <summary>The pizza restaurant's order quotas and order list, filled from MenuPizza before play.</summary>
public class IndexFood6 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    public static bool isCall;
    public static int maxPizza, maxPizza1, maxPizza2, maxPizza3, maxPizza4, maxPizza5, maxPizza6;
    public static int maxPizza7, maxPizza8, maxPizza9, maxPizza10, maxPizza11, maxPizza12, maxCoca, maxChicken;

    public static int[] ArrayNumPizza = new int[13];
    public static int numCoca, numChicken;

    /// <summary>Zeroes the counts and appends the saved orders, as IndexFood8 does.</summary>
    public static void ResetRandom()
    {
        for (int i = 0; i < ArrayNumPizza.Length; i++)
        {
            ArrayNumPizza[i] = 0;
        }
        numCoca = 0;
        numChicken = 0;
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
}
