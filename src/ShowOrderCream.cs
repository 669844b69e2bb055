using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one ice-cream customer order. Food_ID picks the combination (one dish,
/// then two, then three, in the order of Combos); each dish of the combination gets a recipe id
/// among those unlocked (GameSetting.FoodID1/2/3). While IndexFood9.isCall is set, ids still under
/// their daily caps are preferred and the counters move.
/// </summary>
public class ShowOrderCream : MonoBehaviour
{
    public static ShowOrderCream instance;

    /// <summary>Dish kinds per Food_ID (1 = first entry): W waffle, K cookie, D float drink.</summary>
    private static readonly string[] Combos =
    {
        "W", "K", "D", "WW", "WK", "WD", "KK", "KD", "DD", "WWW", "WWK", "WWD", "WKK", "WKD",
        "WDD", "KKK"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodCream()
    {
        if (IndexFood9.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood9.listOrderFood.Count);
            return IndexFood9.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderCream(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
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
            // The tutorial's first customer wants the waffle the tutorial makes: with cream alone.
            idFood[i] = TutorialRes9.isTutorial ? ids[0] : Pick(ids);
            WaffleOrder pictureWaffleOrder = menu.listFood[i].GetComponent<WaffleOrder>();
            if (pictureWaffleOrder != null)
            {
                pictureWaffleOrder.idFood = idFood[i];
            }
            CookieOrder pictureCookieOrder = menu.listFood[i].GetComponent<CookieOrder>();
            if (pictureCookieOrder != null)
            {
                pictureCookieOrder.idFood = idFood[i];
            }
        }
        // Each used combination leaves listOrderFood. ResetRandom is called once the list runs
        // empty.
        if (IndexFood9.isCall)
        {
            if (IndexFood9.listOrderFood.Contains(Food_ID))
            {
                IndexFood9.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood9.listOrderFood.Count == 0)
            {
                IndexFood9.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'W')
        {
            ids.Add(1);
            if (GameSetting.FoodID1 >= 1) ids.Add(2);
            if (GameSetting.FoodID1 >= 2) ids.Add(3);
        }
        else if (kind == 'K' && GameSetting.FoodID2 >= 1)
        {
            ids.Add(4);
            if (GameSetting.FoodID2 >= 2) ids.Add(5);
            if (GameSetting.FoodID2 >= 3) ids.Add(6);
        }
        else if (kind == 'D')
        {
            ids.Add(7);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood9.isCall)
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

    /// <summary>Waffle ids 1 to 3 count in ArrayNumWaffle[id], cookie 4 to 6 in ArrayNumCookie[id - 3].</summary>
    private int Num(int id)
    {
        if (id <= 3) return IndexFood9.ArrayNumWaffle[id];
        if (id <= 6) return IndexFood9.ArrayNumCookie[id - 3];
        return IndexFood9.numBeer;
    }

    private int Max(int id)
    {
        if (id <= 3) return IndexFood9.ArrayMaxWaffle[id];
        if (id <= 6) return IndexFood9.ArrayMaxCookie[id - 3];
        return IndexFood9.maxBeer;
    }

    /// <summary>Slot 0 of each array counts every waffle or cookie.</summary>
    private void Count(int id)
    {
        if (id <= 3)
        {
            IndexFood9.ArrayNumWaffle[0]++;
            IndexFood9.ArrayNumWaffle[id]++;
        }
        else if (id <= 6)
        {
            IndexFood9.ArrayNumCookie[0]++;
            IndexFood9.ArrayNumCookie[id - 3]++;
        }
        else
        {
            IndexFood9.numBeer++;
        }
    }
}
