/*
 * Static order counters and lists for burrito, taco, coca and guacamol dishes, held in class
 * fields so every script reads the same values. Start stores the instance and zeroes all counters.
 * ResetRandom zeroes them again and appends listOrderFoodSave onto listOrderFood.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexFood2 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    /// <summary>
    /// Only the two order lists above start out created. These lists stay null until assigned.
    /// </summary>
    public static List<int> listBurger;
    public static List<int> listHotdog;
    public static List<int> listCoca;
    public static List<int> listFried;
    public static List<int> listFoodAll;
    public static int numBurrito;
    public static int numBurrito1;
    public static int numBurrito2;
    public static int maxBurrito1;
    public static int maxBurrito2;
    public static int maxBurrito;

    /// <summary>
    /// Taco counts run from numTaco1 to numTaco7, each with a matching max field, plus an overall
    /// numTaco and maxTaco.
    /// </summary>
    public static int numTaco;
    public static int numTaco1;
    public static int numTaco2;
    public static int numTaco3;

    public static int numTaco4;
    public static int numTaco5;
    public static int numTaco6;

    public static int numTaco7;
    public static int maxTaco1;
    public static int maxTaco2;
    public static int maxTaco3;
    public static int maxTaco4;
    public static int maxTaco5;
    public static int maxTaco6;
    public static int maxTaco7;
    public static int maxTaco;

    public static int numCoca;
    public static int maxCoca;

    public static int numGuacamol;
    public static int maxGuacamol;

    public static IndexFood2 instance;
    public static bool isCall;
    private void Start()
    {
        instance = this;
        numBurrito = 0;
        numBurrito1 = 0;
        numBurrito2 = 0;

        numTaco = 0;
        numTaco1 = 0;
        numTaco2 = 0;
        numTaco3 = 0;

        numTaco4 = 0;
        numTaco5 = 0;
        numTaco6 = 0;
        numTaco7 = 0;
        numCoca = 0;
        numGuacamol = 0;
    }
    public void ResetRandom()
    {
        numBurrito = 0;
        numBurrito1 = 0;
        numBurrito2 = 0;

        numTaco = 0;
        numTaco1 = 0;
        numTaco2 = 0;
        numTaco3 = 0;

        numTaco4 = 0;
        numTaco5 = 0;
        numTaco6 = 0;
        numTaco7 = 0;
        numCoca = 0;
        numGuacamol = 0;
        // Saved ids are appended, in order, after the existing contents of listOrderFood.
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
}
