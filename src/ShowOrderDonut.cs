using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one donut customer order. Food_ID picks the combination (one dish,
/// then two, then three, in the order of Combos); each dish of the combination gets a recipe id
/// among those unlocked (GameSetting.FoodID1/2/3). While IndexFood3.isCall is set, ids still under
/// their daily caps are preferred and the counters move.
/// </summary>
public class ShowOrderDonut : MonoBehaviour
{
    public static ShowOrderDonut instance;

    /// <summary>Dish kinds per Food_ID (1 = first entry): V vanilla donut, S chocolate donut, C coffee, H donut holes.</summary>
    private static readonly string[] Combos =
    {
        "V", "S", "C", "H", "VV", "VS", "VC", "VH", "SS", "SC", "SH", "CC", "CH", "HH", "VVV",
        "VVS", "VVC", "VVH", "VSS"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodDonut()
    {
        if (IndexFood3.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood3.listOrderFood.Count);
            return IndexFood3.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderDonut(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
    {
        string combo = Combos[(Food_ID - 1) % Combos.Length];
        for (int i = 0; i < combo.Length; i++)
        {
            List<int> ids = Unlocked(combo[i]);
            if (ids.Count == 0)
            {
                // A dish that is still locked is replaced by the first kind, which is always open.
                ids = Unlocked(Combos[0][0]);
            }
            idFood[i] = Pick(ids);
        }
        // Each used combination leaves listOrderFood. ResetRandom is called once the list runs
        // empty.
        if (IndexFood3.isCall)
        {
            if (IndexFood3.listOrderFood.Contains(Food_ID))
            {
                IndexFood3.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood3.listOrderFood.Count == 0)
            {
                IndexFood3.instance.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'V')
        {
            ids.Add(1);
            if (GameSetting.FoodID1 >= 2) ids.Add(4);
            if (GameSetting.FoodID1 >= 3) ids.Add(5);
        }
        else if (kind == 'S' && GameSetting.FoodID2 >= 1)
        {
            ids.Add(6);
            if (GameSetting.FoodID1 >= 1) ids.Add(7);
            if (GameSetting.FoodID1 >= 4) ids.Add(8);
        }
        else if (kind == 'C')
        {
            ids.Add(12);
        }
        else if (kind == 'H' && GameSetting.FoodID3 == 1)
        {
            ids.Add(11);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood3.isCall)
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

    /// <summary>Vanilla ids 1 to 5 count in ArrayNumVanilla[id], chocolate 6 to 10 in ArrayNumChocolate[id - 5].</summary>
    private int Num(int id)
    {
        if (id <= 5) return IndexFood3.ArrayNumVanilla[id];
        if (id <= 10) return IndexFood3.ArrayNumChocolate[id - 5];
        if (id == 11) return IndexFood3.numHole;
        return IndexFood3.numCoffe;
    }

    private int Max(int id)
    {
        if (id <= 5) return IndexFood3.ArrayMaxVanilla[id];
        if (id <= 10) return IndexFood3.ArrayMaxChocolate[id - 5];
        if (id == 11) return IndexFood3.maxHole;
        return IndexFood3.maxCoffe;
    }

    /// <summary>Slot 0 of each array counts every donut of that flavour.</summary>
    private void Count(int id)
    {
        if (id <= 5)
        {
            IndexFood3.ArrayNumVanilla[0]++;
            IndexFood3.ArrayNumVanilla[id]++;
        }
        else if (id <= 10)
        {
            IndexFood3.ArrayNumChocolate[0]++;
            IndexFood3.ArrayNumChocolate[id - 5]++;
        }
        else if (id == 11)
        {
            IndexFood3.numHole++;
        }
        else
        {
            IndexFood3.numCoffe++;
        }
    }
}
