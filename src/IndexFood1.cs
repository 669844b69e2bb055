/*
 * Static order counters and lists for fish, shrimp, coca and soup dishes, held in class fields so
 * they outlive any single instance. Start records the instance and zeroes every counter.
 * ResetRandom does the same zeroing and refills listOrderFood from listOrderFoodSave.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexFood1 : MonoBehaviour
{
    public static List<int> listOrderFood = new List<int>();
    public static List<int> listOrderFoodSave = new List<int>();
    /// <summary>
    /// Only the two order lists above are created here. The per-dish lists stay null until
    /// assigned.
    /// </summary>
    public static List<int> listFish;
    public static List<int> listShrimp;
    public static List<int> listCoca;
    public static List<int> listSoup;
    public static List<int> listFoodAll;
    public static int numFish;
    public static int numFish1;
    public static int numFish2;
    public static int numFish3;
    public static int numFish4;
    public static int maxFish1, maxFish2, maxFish3, maxFish4, maxFish;
    public static int numShrimp;
    public static int numShrimp1;
    public static int numShrimp2;
    public static int numShrimp3;
    public static int numShrimp4;

    public static int maxShrimp;
    public static int maxShrimp1, maxShrimp2, maxShrimp3, maxShrimp4;

    public static int numCoca;
    public static int maxCoca;

    public static int numSoup;
    public static int maxSoup;

    public static IndexFood1 instance;
    public static bool isCall;
    private void Start()
    {
        instance = this;
        numFish = 0;
        numFish1 = 0;
        numFish2 = 0;
        numFish3 = 0;

        numFish4 = 0;
        numShrimp = 0;

        numShrimp1 = 0;
        numShrimp2 = 0;
        numShrimp3 = 0;
        numShrimp4 = 0;
        numCoca = 0;
        numSoup = 0;
    }
    /// <summary>
    /// This method is static, unlike ResetRandom in the other IndexFood classes, so it runs without
    /// an instance. The instance field is set only by Start.
    /// </summary>
    public static void ResetRandom()
    {
        numFish = 0;
        numFish1 = 0;
        numFish2 = 0;
        numFish3 = 0;

        numFish4 = 0;
        numShrimp = 0;

        numShrimp1 = 0;
        numShrimp2 = 0;
        numShrimp3 = 0;
        numShrimp4 = 0;
        numCoca = 0;
        numSoup = 0;

        // Saved ids are appended, in order, after the current contents of listOrderFood.
        for (int i = 0; i < listOrderFoodSave.Count; i++)
        {
            listOrderFood.Add(listOrderFoodSave[i]);
        }
    }
}
