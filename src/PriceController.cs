/// <summary>
/// What a whole order pays when a boost serves it at once: the sum of the dishes' prices (the same
/// prices the kitchens' serve slots charge), doubled by the double-coin boost and for a Noel customer.
/// </summary>
public static class PriceController
{
    public static int PriceOder(int id1, int id2, int id3, bool isNoel)
    {
        int price = PriceFood(id1) + PriceFood(id2) + PriceFood(id3);
        if (GameConstan.doubleCoin)
        {
            price *= 2;
        }
        if (isNoel)
        {
            price *= 2;
        }
        return price;
    }

    /// <summary>One dish's price by the kitchen whose manager is in the scene; 0 for an empty slot.</summary>
    static int PriceFood(int idFood)
    {
        if (idFood == 0)
        {
            return 0;
        }
        if (FoodManage.instance)
        {
            return PriceBurger(idFood);
        }
        if (FoodManage4.instance)
        {
            return PriceSushi(idFood);
        }
        if (FoodManager5.instance)
        {
            return PriceSeafood(idFood);
        }
        return 0;
    }

    /// <summary>Burger ids as DragOderFood prices them: 1 burger, 2 cheese, 3 lettuce, 4 bacon, 5 tomato; 8 soda.</summary>
    static int PriceBurger(int id)
    {
        int bunMeat = GameSetting.PriceBurger + GameSetting.PriceMeat;
        switch (id)
        {
            case 1: return bunMeat;
            case 2: return bunMeat + GameSetting.PriceChesse;
            case 3: return bunMeat + GameSetting.PriceLettuce;
            case 4: return bunMeat + GameSetting.PriceBacon + GameSetting.PriceChesse;
            case 5: return bunMeat + GameSetting.PriceLettuce + GameSetting.PriceTomato;
            case 8: return GameSetting.PriceSoda;
        }
        return 0;
    }

    /// <summary>
    /// Sushi as DragOderFood4 prices it: ids 1-8 are rice with tuna, salmon, avocado or tuna+avocado,
    /// each without then with seaweed; +8 wasabi, +16 ginger, +24 both. Soups 33/34, tea 35.
    /// </summary>
    static int PriceSushi(int id)
    {
        if (id == 33)
        {
            return GameSetting.PriceSoup;
        }
        if (id == 34)
        {
            return GameSetting.PriceSoup + GameSetting.PriceOnion;
        }
        if (id == 35)
        {
            return GameSetting.PriceTea;
        }
        if (id < 1 || id > 32)
        {
            return 0;
        }
        int garnish = (id - 1) / 8;
        int roll = (id - 1) % 8;
        int price = GameSetting.PriceRice;
        if (roll % 2 == 1)
        {
            price += GameSetting.PriceSeaWeed;
        }
        int filling = roll / 2;
        if (filling == 0 || filling == 3)
        {
            price += GameSetting.PriceTuna;
        }
        if (filling == 1)
        {
            price += GameSetting.PriceSalmon;
        }
        if (filling == 2 || filling == 3)
        {
            price += GameSetting.PriceAvocado;
        }
        if (garnish == 1 || garnish == 3)
        {
            price += GameSetting.PriceWasabi;
        }
        if (garnish == 2 || garnish == 3)
        {
            price += GameSetting.PriceGinger;
        }
        return price;
    }

    /// <summary>Seafood as DragOrderFood5 prices it: fish 1-4, lobster 5-8, coke 9, soup 10.</summary>
    static int PriceSeafood(int id)
    {
        switch (id)
        {
            case 1: return GameSetting.PriceFish;
            case 2: return GameSetting.PriceFish + GameSetting.PriceMazine;
            case 3: return GameSetting.PriceFish + GameSetting.PriceLemond;
            case 4: return GameSetting.PriceFish + GameSetting.PriceLemond + GameSetting.PriceMazine;
            case 5: return GameSetting.PriceShrimp;
            case 6: return GameSetting.PriceShrimp + GameSetting.PriceLettuce2;
            case 7: return GameSetting.PriceShrimp + GameSetting.PriceSalads;
            case 8: return GameSetting.PriceShrimp + GameSetting.PriceLettuce2 + GameSetting.PriceSalads;
            case 9: return GameSetting.PriceCoke;
            case 10: return GameSetting.PriceSoup2;
        }
        return 0;
    }
}
