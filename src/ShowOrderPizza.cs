using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one pizza customer order. Food_ID picks the combination of one to
/// three dishes from Combos; each dish of the combination gets a recipe id among those unlocked
/// (GameSetting.FoodID1/2/3). While IndexFood6.isCall is set, ids still under their daily caps
/// are preferred and the counters move.
/// </summary>
public class ShowOrderPizza : MonoBehaviour
{
    public static ShowOrderPizza instance;

    /// <summary>
    /// Dish kinds per Food_ID (1 = first entry): S soda, P pizza, C fried chicken. Food_ID 2, a
    /// pizza alone, is the order of the tutorial's first customer.
    /// </summary>
    private static readonly string[] Combos =
    {
        "S", "P", "C", "PP", "PS", "PC", "SC", "PPS", "PPC", "PSC", "PPP", "SS", "CC", "PCC",
        "PSS"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodPizza()
    {
        if (IndexFood6.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood6.listOrderFood.Count);
            return IndexFood6.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderPizza(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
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
            idFood[i] = Pick(ids);
            PizzaOrder picturePizzaOrder = menu.listFood[i].GetComponent<PizzaOrder>();
            if (picturePizzaOrder != null)
            {
                picturePizzaOrder.numPizza = idFood[i];
            }
        }
        // Each used combination leaves listOrderFood. ResetRandom is called once the list runs
        // empty.
        if (IndexFood6.isCall)
        {
            if (IndexFood6.listOrderFood.Contains(Food_ID))
            {
                IndexFood6.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood6.listOrderFood.Count == 0)
            {
                IndexFood6.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'P')
        {
            // The recipes MenuPizza shows: 1, 3, 5, 8 or all 12 for FoodID1 1 to 5.
            int[] last = { 1, 1, 3, 5, 8, 12 };
            int n = last[Mathf.Clamp(GameSetting.FoodID1, 0, 5)];
            for (int p = 1; p <= n; p++) ids.Add(p);
        }
        else if (kind == 'S')
        {
            ids.Add(13);
        }
        else if (kind == 'C' && GameSetting.FoodID2 == 1)
        {
            ids.Add(14);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood6.isCall)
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
        if (id <= 12) return IndexFood6.ArrayNumPizza[id];
        if (id == 13) return IndexFood6.numCoca;
        return IndexFood6.numChicken;
    }

    private int Max(int id)
    {
        int[] maxPizza =
        {
            IndexFood6.maxPizza, IndexFood6.maxPizza1, IndexFood6.maxPizza2, IndexFood6.maxPizza3, IndexFood6.maxPizza4,
            IndexFood6.maxPizza5, IndexFood6.maxPizza6, IndexFood6.maxPizza7, IndexFood6.maxPizza8, IndexFood6.maxPizza9,
            IndexFood6.maxPizza10, IndexFood6.maxPizza11, IndexFood6.maxPizza12
        };
        if (id <= 12) return maxPizza[id];
        if (id == 13) return IndexFood6.maxCoca;
        return IndexFood6.maxChicken;
    }

    /// <summary>Slot 0 of ArrayNumPizza counts every pizza.</summary>
    private void Count(int id)
    {
        if (id <= 12)
        {
            IndexFood6.ArrayNumPizza[0]++;
            IndexFood6.ArrayNumPizza[id]++;
        }
        else if (id == 13)
        {
            IndexFood6.numCoca++;
        }
        else
        {
            IndexFood6.numChicken++;
        }
    }
}
