using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks and fills a burger customer's order. Menu entries (Food_ID): 1 burger, 2 soda, 3 burger and
/// soda, 4 two sodas, 5 two burgers, 6 two burgers and soda. A burger is one of the unlocked recipes
/// (ids 1 to FoodID1, at most 5), soda is id 8. The day's quotas (IndexFood) count only while
/// IndexFood.isCall is set.
/// </summary>
public class ShowOrderBurger : MonoBehaviour
{
    public static ShowOrderBurger instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>A menu entry from the day's list, or any of NUM_FOOD entries when the list is empty.</summary>
    public int randomFoodBurger()
    {
        if (IndexFood.listOrderFood.Count > 0)
        {
            return IndexFood.listOrderFood[Random.Range(0, IndexFood.listOrderFood.Count)];
        }
        return Random.Range(1, GameSetting.NUM_FOOD + 1);
    }

    public void CreateOrderBurger(GameObject objInitFood, int Food_ID, Transform MenuOrder, int[] idFood)
    {
        switch (Food_ID)
        {
            case 1:
                RandomBurger(0, idFood);
                break;
            case 2:
                Soda(0, idFood);
                break;
            case 3:
                RandomBurger(0, idFood);
                Soda(1, idFood);
                break;
            case 4:
                Soda(0, idFood);
                Soda(1, idFood);
                break;
            case 5:
                RandomBurger(0, idFood);
                RandomBurger(1, idFood);
                break;
            case 6:
                RandomBurger(0, idFood);
                RandomBurger(1, idFood);
                Soda(2, idFood);
                break;
        }
        if (IndexFood.isCall)
        {
            IndexFood.listOrderFood.Remove(Food_ID);
            if (IndexFood.listOrderFood.Count == 0)
            {
                IndexFood.instance.ResetRandom();
            }
        }
    }

    void Soda(int index, int[] idFood)
    {
        idFood[index] = 8;
        if (IndexFood.isCall)
        {
            IndexFood.numCoca++;
        }
    }

    /// <summary>One of the unlocked burgers, preferring those still under their day's quota.</summary>
    void RandomBurger(int index, int[] idFood)
    {
        int unlocked = Mathf.Clamp(GameSetting.FoodID1, 1, 5);
        List<int> open = new List<int>();
        for (int id = 1; id <= unlocked; id++)
        {
            if (!IndexFood.isCall || Count(id) < Max(id))
            {
                open.Add(id);
            }
        }
        int pick = open.Count > 0 ? open[Random.Range(0, open.Count)] : Random.Range(1, unlocked + 1);
        idFood[index] = pick;
        if (IndexFood.isCall)
        {
            IndexFood.numBurger++;
            switch (pick)
            {
                case 1: IndexFood.numBurger1++; break;
                case 2: IndexFood.numBurger2++; break;
                case 3: IndexFood.numBurger3++; break;
                case 4: IndexFood.numBurger4++; break;
                case 5: IndexFood.numBurger5++; break;
            }
        }
    }

    int Count(int id)
    {
        switch (id)
        {
            case 1: return IndexFood.numBurger1;
            case 2: return IndexFood.numBurger2;
            case 3: return IndexFood.numBurger3;
            case 4: return IndexFood.numBurger4;
            default: return IndexFood.numBurger5;
        }
    }

    int Max(int id)
    {
        switch (id)
        {
            case 1: return IndexFood.maxBurger1;
            case 2: return IndexFood.maxBurger2;
            case 3: return IndexFood.maxBurger3;
            case 4: return IndexFood.maxBurger4;
            default: return IndexFood.maxBurger5;
        }
    }
}
