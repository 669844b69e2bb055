using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks and fills a burger customer's order. Menu entries (Food_ID, as the MenuBurger row's Order1 to
/// Order7 count them): 1 to 5 one burger of that recipe (1 plain, 2 cheese, 3 lettuce, 4 bacon,
/// 5 tomato: the ids DragOderFood prices), 6 a burger and a soda, 7 a soda (id 8). The day's quotas
/// (IndexFood) count only while IndexFood.isCall is set.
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
        if (Food_ID >= 1 && Food_ID <= 5)
        {
            Burger(0, Food_ID, idFood);
        }
        else if (Food_ID == 6)
        {
            Burger(0, RandomBurger(), idFood);
            Soda(1, idFood);
        }
        else if (Food_ID == 7)
        {
            Soda(0, idFood);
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

    void Burger(int index, int recipe, int[] idFood)
    {
        idFood[index] = recipe;
        if (IndexFood.isCall)
        {
            IndexFood.numBurger++;
            switch (recipe)
            {
                case 1: IndexFood.numBurger1++; break;
                case 2: IndexFood.numBurger2++; break;
                case 3: IndexFood.numBurger3++; break;
                case 4: IndexFood.numBurger4++; break;
                case 5: IndexFood.numBurger5++; break;
            }
        }
    }

    /// <summary>A recipe still under its day's quota, else the plain burger.</summary>
    int RandomBurger()
    {
        List<int> open = new List<int>();
        for (int id = 1; id <= 5; id++)
        {
            if (Count(id) < Max(id))
            {
                open.Add(id);
            }
        }
        return open.Count > 0 ? open[Random.Range(0, open.Count)] : 1;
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
