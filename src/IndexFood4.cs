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
}
