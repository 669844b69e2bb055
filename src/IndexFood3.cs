/*
 * Static order counters for the vanilla and chocolate variants and for coffe and hole dishes,
 * together with the order lists. Start and ResetRandom zero the counts. ResetRandom also appends
 * listOrderFoodSave onto listOrderFood.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexFood3 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    public static List<int> listFoodAll;
    /// <summary>
    /// Each flavour has six slots, indexed 0 to 5.
    /// </summary>
    public static int[] ArrayNumVanilla = new int[6];
    public static int[] ArrayMaxVanilla = new int[6];

    public static int[] ArrayNumChocolate = new int[6];
    public static int[] ArrayMaxChocolate = new int[6];
    public static int numCoffe;
    public static int maxCoffe;

    public static int numHole;
    public static int maxHole;


    public static IndexFood3 instance;
    public static bool isCall;
    private void Start()
    {
        instance = this;

        // The loop runs over the vanilla array's length but also clears chocolate, which works
        // because both arrays hold 6 slots.
        for (int i = 0; i < ArrayNumVanilla.Length; i++)
        {
            ArrayNumVanilla[i] = 0;
            ArrayNumChocolate[i] = 0;
        }
        numHole = 0;
        numCoffe = 0;

    }
    public void ResetRandom()
    {
        for (int i = 0; i < ArrayNumVanilla.Length; i++)
        {
            ArrayNumVanilla[i] = 0;
            ArrayNumChocolate[i] = 0;
        }
        numHole = 0;
        numCoffe = 0;
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
}
