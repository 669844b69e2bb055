using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one Mexican customer order. Food_ID picks the combination (one dish,
/// then two, then three, in the order of Combos); each dish of the combination gets a recipe id
/// among those unlocked (GameSetting.FoodID1/2/3). While IndexFood2.isCall is set, ids still under
/// their daily caps are preferred and the counters move.
/// </summary>
public class ShowOrderMexican : MonoBehaviour
{
    public static ShowOrderMexican instance;

    /// <summary>Dish kinds per Food_ID (1 = first entry): B burrito, T taco, C soda, G guacamole.</summary>
    private static readonly string[] Combos =
    {
        "B", "T", "C", "G", "BB", "BT", "BC", "BG", "TT", "TC", "TG", "CC", "CG", "GG", "BBB",
        "BBT", "BBC", "BBG", "BTT"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodMexican()
    {
        if (IndexFood2.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood2.listOrderFood.Count);
            return IndexFood2.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderMexican(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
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
        if (IndexFood2.isCall)
        {
            if (IndexFood2.listOrderFood.Contains(Food_ID))
            {
                IndexFood2.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood2.listOrderFood.Count == 0)
            {
                IndexFood2.instance.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'B')
        {
            ids.Add(1);
            if (GameSetting.FoodID1 >= 2) ids.Add(2);
        }
        else if (kind == 'T' && GameSetting.FoodID2 >= 1)
        {
            ids.Add(3);
            if (GameSetting.FoodID2 >= 2) ids.Add(4);
            if (GameSetting.FoodID2 >= 3) { ids.Add(5); ids.Add(8); }
            if (GameSetting.FoodID2 >= 4) { ids.Add(6); ids.Add(7); ids.Add(9); }
        }
        else if (kind == 'C')
        {
            ids.Add(12);
        }
        else if (kind == 'G' && GameSetting.FoodID3 == 1)
        {
            ids.Add(13);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood2.isCall)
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
        switch (id)
        {
            case 1:
                return IndexFood2.numBurrito1;
            case 2:
                return IndexFood2.numBurrito2;
            case 3:
                return IndexFood2.numTaco1;
            case 4:
                return IndexFood2.numTaco2;
            case 5:
                return IndexFood2.numTaco3;
            case 6:
                return IndexFood2.numTaco4;
            case 7:
                return IndexFood2.numTaco5;
            case 8:
                return IndexFood2.numTaco6;
            case 9:
                return IndexFood2.numTaco7;
            case 12:
                return IndexFood2.numCoca;
            default:
                return IndexFood2.numGuacamol;
        }
    }

    private int Max(int id)
    {
        switch (id)
        {
            case 1:
                return IndexFood2.maxBurrito1;
            case 2:
                return IndexFood2.maxBurrito2;
            case 3:
                return IndexFood2.maxTaco1;
            case 4:
                return IndexFood2.maxTaco2;
            case 5:
                return IndexFood2.maxTaco3;
            case 6:
                return IndexFood2.maxTaco4;
            case 7:
                return IndexFood2.maxTaco5;
            case 8:
                return IndexFood2.maxTaco6;
            case 9:
                return IndexFood2.maxTaco7;
            case 12:
                return IndexFood2.maxCoca;
            default:
                return IndexFood2.maxGuacamol;
        }
    }

    private void Count(int id)
    {
        if (id <= 2)
        {
            IndexFood2.numBurrito++;
            if (id == 1) IndexFood2.numBurrito1++; else IndexFood2.numBurrito2++;
        }
        else if (id <= 9)
        {
            IndexFood2.numTaco++;
            switch (id)
            {
                case 3: IndexFood2.numTaco1++; break;
                case 4: IndexFood2.numTaco2++; break;
                case 5: IndexFood2.numTaco3++; break;
                case 6: IndexFood2.numTaco4++; break;
                case 7: IndexFood2.numTaco5++; break;
                case 8: IndexFood2.numTaco6++; break;
                default: IndexFood2.numTaco7++; break;
            }
        }
        else if (id == 12)
        {
            IndexFood2.numCoca++;
        }
        else
        {
            IndexFood2.numGuacamol++;
        }
    }
}
