/*
 * Static order counters and order lists for one restaurant's dishes, held in class fields shared
 * by every script. Start stores the instance and zeroes the burger and coca counters. ResetRandom
 * zeroes them again and refills listOrderFood from listOrderFoodSave.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexFood : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    /// <summary>
    /// Only the two order lists above start out created. These lists stay null until something
    /// assigns them.
    /// </summary>
    public static List<int> listBurger;
    public static List<int> listHotdog;
    public static List<int> listCoca;
    public static List<int> listFried;
    public static List<int> listFoodAll;
    public static int numBurger;
    public static int numBurger1;
    public static int numBurger2;
    public static int numBurger3;
    public static int numBurger4;
    public static int numBurger5;
    public static int maxBurger1, maxBurger2, maxBurger3, maxBurger4, maxBurger5, maxBurger;
    public static int numHotdog;
    public static int numHotdog1;
    public static int numHotdog2;
    public static int maxHotdog1;
    public static int maxHotdog2;
    public static int maxHotdog;

    public static int numCoca;
    public static int maxCoca;

    public static int numFried;
    public static int maxFried;

    public static IndexFood instance;
    public static bool isCall;
    private void Start()
    {
        instance = this;
        numBurger = 0;
        numBurger1 = 0;
        numBurger2 = 0;
        numBurger3 = 0;

        numBurger4 = 0;
        numBurger5 = 0;
        numCoca = 0;
    }
    public void ResetRandom()
    {
        numBurger = 0;
        numBurger1 = 0;
        numBurger2 = 0;
        numBurger3 = 0;

        numBurger4 = 0;
        numBurger5 = 0;
        numCoca = 0;
        // Each saved id is appended, in order, after whatever listOrderFood already holds.
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
    
}
