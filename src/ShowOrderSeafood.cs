using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks and fills a seafood customer's order. Menu entries (Food_ID): 1 fish, 2 coke, 3 fish and
/// coke, 4 lobster, 5 lobster and coke, 6 fish and lobster, 7 soup, 8 fish and soup, 9 lobster and
/// soup, 10 fish, lobster and coke. Fish ids 1-4 (plain, sauce, lemon, both) open with FoodID1,
/// lobster ids 5-8 (plain, lettuce, salad, both) with FoodID2, coke is 9 and soup 10. The day's
/// quotas (IndexFood1) count only while IndexFood1.isCall is set.
/// </summary>
public class ShowOrderSeafood : MonoBehaviour
{
    public static ShowOrderSeafood instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>A menu entry from the day's list, or any of NUM_FOOD entries when the list is empty.</summary>
    public int randomFoodSeafood()
    {
        if (IndexFood1.listOrderFood.Count > 0)
        {
            return IndexFood1.listOrderFood[Random.Range(0, IndexFood1.listOrderFood.Count)];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderSeafood(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
    {
        switch (Food_ID)
        {
            case 1: Fish(0, idFood); break;
            case 2: Coke(0, idFood); break;
            case 3: Fish(0, idFood); Coke(1, idFood); break;
            case 4: Lobster(0, idFood); break;
            case 5: Lobster(0, idFood); Coke(1, idFood); break;
            case 6: Fish(0, idFood); Lobster(1, idFood); break;
            case 7: Soup(0, idFood); break;
            case 8: Fish(0, idFood); Soup(1, idFood); break;
            case 9: Lobster(0, idFood); Soup(1, idFood); break;
            case 10: Fish(0, idFood); Lobster(1, idFood); Coke(2, idFood); break;
        }
        if (IndexFood1.isCall)
        {
            IndexFood1.listOrderFood.Remove(Food_ID);
            if (IndexFood1.listOrderFood.Count == 0)
            {
                IndexFood1.ResetRandom();
            }
        }
    }

    void Coke(int index, int[] idFood)
    {
        idFood[index] = 9;
        if (IndexFood1.isCall)
        {
            IndexFood1.numCoca++;
        }
    }

    void Soup(int index, int[] idFood)
    {
        idFood[index] = 10;
        if (IndexFood1.isCall)
        {
            IndexFood1.numSoup++;
        }
    }

    /// <summary>Plain fish; with FoodID1 1 also the sauced fish, from 2 every fish.</summary>
    void Fish(int index, int[] idFood)
    {
        List<int> ids = new List<int> { 1 };
        if (GameSetting.FoodID1 >= 1)
        {
            ids.Add(2);
        }
        if (GameSetting.FoodID1 >= 2)
        {
            ids.Add(3);
            ids.Add(4);
        }
        int[] num = { IndexFood1.numFish1, IndexFood1.numFish2, IndexFood1.numFish3, IndexFood1.numFish4 };
        int[] max = { IndexFood1.maxFish1, IndexFood1.maxFish2, IndexFood1.maxFish3, IndexFood1.maxFish4 };
        int pick = Pick(ids, num, max, 1);
        idFood[index] = pick;
        if (IndexFood1.isCall)
        {
            IndexFood1.numFish++;
            switch (pick)
            {
                case 1: IndexFood1.numFish1++; break;
                case 2: IndexFood1.numFish2++; break;
                case 3: IndexFood1.numFish3++; break;
                case 4: IndexFood1.numFish4++; break;
            }
        }
    }

    /// <summary>Plain lobster; with FoodID2 2 also the salad one, from 3 every lobster.</summary>
    void Lobster(int index, int[] idFood)
    {
        List<int> ids = new List<int> { 5 };
        if (GameSetting.FoodID2 >= 2)
        {
            ids.Add(7);
        }
        if (GameSetting.FoodID2 >= 3)
        {
            ids.Add(6);
            ids.Add(8);
        }
        int[] num = { IndexFood1.numShrimp1, IndexFood1.numShrimp2, IndexFood1.numShrimp3, IndexFood1.numShrimp4 };
        int[] max = { IndexFood1.maxShrimp1, IndexFood1.maxShrimp2, IndexFood1.maxShrimp3, IndexFood1.maxShrimp4 };
        int pick = Pick(ids, num, max, 5);
        idFood[index] = pick;
        if (IndexFood1.isCall)
        {
            IndexFood1.numShrimp++;
            switch (pick)
            {
                case 5: IndexFood1.numShrimp1++; break;
                case 6: IndexFood1.numShrimp2++; break;
                case 7: IndexFood1.numShrimp3++; break;
                case 8: IndexFood1.numShrimp4++; break;
            }
        }
    }

    /// <summary>A random id among those still under their quota (counted only while isCall), else any of them.</summary>
    int Pick(List<int> ids, int[] num, int[] max, int firstId)
    {
        List<int> open = ids.FindAll(id => !IndexFood1.isCall || num[id - firstId] < max[id - firstId]);
        List<int> from = open.Count > 0 ? open : ids;
        return from[Random.Range(0, from.Count)];
    }
}
