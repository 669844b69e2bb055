using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the idFood slots of one cake shop customer order. Food_ID picks the combination (one dish,
/// then two, then three, in the order of Combos); each dish of the combination gets a recipe id
/// among those unlocked (GameSetting.FoodID1/2/3). While IndexFood8.isCall is set, ids still under
/// their daily caps are preferred and the counters move.
/// </summary>
public class ShowOrderCake : MonoBehaviour
{
    public static ShowOrderCake instance;

    /// <summary>Dish kinds per Food_ID (1 = first entry): K cake, N canolli, C cream.</summary>
    private static readonly string[] Combos =
    {
        "K", "N", "C", "KK", "KN", "KC", "NN", "NC", "CC", "KKK", "KKN", "KKC", "KNN", "KNC",
        "KCC", "NNN"
    };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks a combination still left in listOrderFood. When the list is empty, any of 1 to
    /// NUM_FOOD is picked.
    /// </summary>
    public int randomFoodCake()
    {
        if (IndexFood8.listOrderFood.Count > 0)
        {
            int x = Random.Range(0, IndexFood8.listOrderFood.Count);
            return IndexFood8.listOrderFood[x];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderCake(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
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
            // The tutorial's first customer wants the cake the tutorial makes: chocolate icing alone.
            idFood[i] = TutorialRes8.isTutorial ? ids[0] : Pick(ids);
            CakeImage pictureCakeImage = menu.listFood[i].GetComponent<CakeImage>();
            if (pictureCakeImage != null)
            {
                pictureCakeImage.numCake = idFood[i];
            }
        }
        // Each used combination leaves listOrderFood. ResetRandom is called once the list runs
        // empty.
        if (IndexFood8.isCall)
        {
            if (IndexFood8.listOrderFood.Contains(Food_ID))
            {
                IndexFood8.listOrderFood.Remove(Food_ID);
            }
            if (IndexFood8.listOrderFood.Count == 0)
            {
                IndexFood8.ResetRandom();
            }
        }
    }

    /// <summary>Recipe ids of one dish kind that the kitchen can make at this level.</summary>
    private List<int> Unlocked(char kind)
    {
        List<int> ids = new List<int>();
        if (kind == 'K')
        {
            // An icing alone (10 pink, 11 chocolate, 12 white) or with its topping (2 chocolate flake on
            // pink, 3 strawberry on chocolate, 9 blueberry on white), as DragButton8 makes them.
            ids.Add(11);
            if (GameSetting.FoodID1 >= 1) ids.Add(3);
            if (GameSetting.FoodID1 >= 2) ids.Add(10);
            if (GameSetting.FoodID1 >= 3) ids.Add(2);
            if (GameSetting.FoodID1 >= 4) ids.Add(12);
            if (GameSetting.FoodID1 >= 5) ids.Add(9);
        }
        else if (kind == 'N' && GameSetting.FoodID2 == 1)
        {
            ids.Add(13);
        }
        else if (kind == 'C')
        {
            ids.Add(14);
        }
        return ids;
    }

    /// <summary>A random id of the list; while isCall is set, one still under its cap when any is.</summary>
    private int Pick(List<int> ids)
    {
        int id = ids[Random.Range(0, ids.Count)];
        if (IndexFood8.isCall)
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
        if (id <= 12) return IndexFood8.ArrayNumCake[id];
        if (id == 13) return IndexFood8.numCanolli;
        return IndexFood8.numCream;
    }

    private int Max(int id)
    {
        if (id <= 12) return IndexFood8.ArrayMaxCake[id];
        if (id == 13) return IndexFood8.maxCanolli;
        return IndexFood8.maxCream;
    }

    /// <summary>Slot 0 of ArrayNumCake counts every cake.</summary>
    private void Count(int id)
    {
        if (id <= 12)
        {
            IndexFood8.ArrayNumCake[0]++;
            IndexFood8.ArrayNumCake[id]++;
        }
        else if (id == 13)
        {
            IndexFood8.numCanolli++;
        }
        else
        {
            IndexFood8.numCream++;
        }
    }
}
