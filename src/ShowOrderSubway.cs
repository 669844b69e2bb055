using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one deli customer order. Food_ID picks the combination (one dish,
/// then two, then three, in the order of Combos); each dish of the combination gets a recipe id
/// among those unlocked (GameSetting.FoodID1/2/3). While IndexFood7.isCall is set, ids still under
/// their daily caps are preferred and the counters move.
/// </summary>
public class ShowOrderSubway : MonoBehaviour
{
    public static ShowOrderSubway instance;

    /// <summary>Dish kinds per Food_ID (1 = first entry): W sandwich, D donut, S soda, U soup.</summary>
    private static readonly string[] Combos =
    {
        "W", "D", "S", "U", "WW", "WD", "WS", "WU", "DD", "DS", "DU", "SS", "SU", "UU", "WWW",
        "WWD", "WWS", "WWU", "WDD", "WDS", "WDU"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodSubway()
    {
        if (IndexFood7.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood7.listOrderFood.Count);
            return IndexFood7.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderSubway(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
    {
        string combo = Combos[(Food_ID - 1) % Combos.Length];
        MenuOrder menu = objInitFood.GetComponent<MenuOrder>();
        for (int i = 0; i < combo.Length; i++)
        {
            List<int> ids = Unlocked(combo[i]);
            if (ids.Count == 0)
            {
                // A dish that is still locked is replaced by the first kind, which is always open.
                ids = Unlocked(Combos[0][0]);
            }
            if (combo[i] == 'W' && TutorialRes7.isTutorial && GameManage.instance.CountCus == 1)
            {
                // The tutorial's first customer orders the sandwich the tutorial builds: meat,
                // then salad.
                ids = new List<int> { 2 };
            }
            idFood[i] = Pick(ids);
            SubwayOrder pictureSubwayOrder = menu.listFood[i].GetComponent<SubwayOrder>();
            if (pictureSubwayOrder != null)
            {
                pictureSubwayOrder.numSubway = idFood[i];
            }
        }
        // Each used combination leaves listOrderFood. ResetRandom is called once the list runs
        // empty.
        if (IndexFood7.isCall)
        {
            if (IndexFood7.listOrderFood.Contains(Food_ID))
            {
                IndexFood7.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood7.listOrderFood.Count == 0)
            {
                IndexFood7.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'W')
        {
            // Meat (1) and salad (2) from the start, cheese (3, 4) at FoodID1 3, tomato (5 to 7) at 4.
            ids.Add(1);
            ids.Add(2);
            if (GameSetting.FoodID1 >= 3) { ids.Add(3); ids.Add(4); }
            if (GameSetting.FoodID1 >= 4) { ids.Add(5); ids.Add(6); ids.Add(7); }
        }
        else if (kind == 'D' && GameSetting.FoodID2 == 1)
        {
            ids.Add(8);
        }
        else if (kind == 'S')
        {
            ids.Add(9);
        }
        else if (kind == 'U' && GameSetting.FoodID3 == 1)
        {
            ids.Add(10);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood7.isCall)
        {
            List<int> free = ids.FindAll(x => Num(x) < Max(x));
            if (free.Count > 0)
            {
                id = free[Random.Range(0, free.Count)];
            }
            Count(id);
        }
        return id;
    }

    private int Num(int id)
    {
        if (id <= 7) return IndexFood7.ArrayNumSubway[id];
        if (id == 8) return IndexFood7.numDonut;
        if (id == 9) return IndexFood7.numCoca;
        return IndexFood7.numSoup;
    }

    private int Max(int id)
    {
        int[] maxSubway =
        {
            IndexFood7.maxSubway, IndexFood7.maxSubway1, IndexFood7.maxSubway2, IndexFood7.maxSubway3,
            IndexFood7.maxSubway4, IndexFood7.maxSubway5, IndexFood7.maxSubway6, IndexFood7.maxSubway7
        };
        if (id <= 7) return maxSubway[id];
        if (id == 8) return IndexFood7.maxDonut;
        if (id == 9) return IndexFood7.maxCoca;
        return IndexFood7.maxSoup;
    }

    /// <summary>Slot 0 of ArrayNumSubway counts every sandwich.</summary>
    private void Count(int id)
    {
        if (id <= 7)
        {
            IndexFood7.ArrayNumSubway[0]++;
            IndexFood7.ArrayNumSubway[id]++;
        }
        else if (id == 8)
        {
            IndexFood7.numDonut++;
        }
        else if (id == 9)
        {
            IndexFood7.numCoca++;
        }
        else
        {
            IndexFood7.numSoup++;
        }
    }
}
