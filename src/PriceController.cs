/// <summary>
/// What a whole order pays when a boost serves it at once: the sum of the dishes' prices (the same
/// prices each kitchen's serve slots charge), doubled by the double-coin boost and for a Noel customer.
/// </summary>
public static class PriceController
{
    /// <summary>
    /// Each id is priced through PriceFood, so a 0 slot adds nothing, and the two doublings stack.
    /// For example, dishes priced 10, 15 and 0 give 25; the double-coin boost makes that 50, and a
    /// Noel customer then makes it 100.
    /// </summary>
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
        // A 0 id marks an empty order slot, so an order of one or two dishes passes 0 for the
        // remaining ids.
        if (idFood == 0)
        {
            return 0;
        }
        // The managers are tested in this fixed order, and the first one whose instance is set
        // chooses the price table, so a call reads only one kitchen's ids. With none of these
        // managers in the scene, every dish costs 0.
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
        if (FoodManage1.instance)
        {
            return PriceMexican(idFood);
        }
        if (FoodManage2.instance)
        {
            return PriceDonut(idFood);
        }
        if (FoodManager6.instance)
        {
            return PricePizza(idFood);
        }
        if (FoodManager7.intance)
        {
            return PriceDeli(idFood);
        }
        if (FoodManager8.intance)
        {
            return PriceCake(idFood);
        }
        if (FoodManager9.instance)
        {
            return PriceIceCream(idFood);
        }
        return 0;
    }

    /// <summary>Mexican as DragOderFood1 prices it: burritos 1-2, tacos 3-9, soda 12, guacamole 13.</summary>
    static int PriceMexican(int id)
    {
        // A burrito is the wrap plus its meat, and a taco is priced the same way; the cases below
        // add extras on top, so id 6 is taco + cheese + salad. Ids 10 and 11, like any other id
        // not listed, give 0.
        int burrito = MexicanData.PriceBurrito + MexicanData.PriceMeatBurrito;
        int taco = MexicanData.PriceTaco + MexicanData.PriceMeatTaco;
        switch (id)
        {
            case 1: return burrito;
            case 2: return burrito + MexicanData.PriceRice;
            case 3: return taco;
            case 4: return taco + MexicanData.PriceSalad;
            case 5: return taco + MexicanData.PriceTomato;
            case 6: return taco + MexicanData.PriceCheese + MexicanData.PriceSalad;
            case 7: return taco + MexicanData.PriceCheese + MexicanData.PriceTomato;
            case 8: return taco + MexicanData.PriceTomato + MexicanData.PriceSalad;
            case 9: return taco + MexicanData.PriceTomato + MexicanData.PriceSalad + MexicanData.PriceCheese;
            case 12: return MexicanData.PriceSoda;
            case 13: return MexicanData.PriceGuacamol;
        }
        return 0;
    }

    /// <summary>Donuts as DragOderFood2 prices them: vanilla 1-5 and chocolate 6-10 with their toppings, hole 11, coffee 12.</summary>
    static int PriceDonut(int id)
    {
        if (id >= 1 && id <= 10)
        {
            // The dough comes from the id's half, and (id - 1) % 5 picks the same topping in both
            // halves. For example, id 7 is chocolate dough with chocolate icing (index 1), and id
            // 10 is chocolate dough with sugar and jelly (index 4).
            int dough = id <= 5 ? DonutData.PriceVanilla : DonutData.PriceChocolate;
            int[] toppings = { 0, DonutData.PriceChocolateIcing, DonutData.PriceChocolateIcing + DonutData.PriceSwirl, DonutData.PriceSugar, DonutData.PriceSugar + DonutData.PriceJelly };
            return dough + toppings[(id - 1) % 5];
        }
        switch (id)
        {
            case 11: return DonutData.PriceHole;
            case 12: return DonutData.PriceCoffe;
        }
        return 0;
    }

    /// <summary>Pizza as DragOrderFood6 prices it: pizzas 1-12, soda 13, chicken 14.</summary>
    static int PricePizza(int id)
    {
        // Pizzas build on the sauce base (bun + sauce) or the cheese base (bun + mozzarella). Id 3
        // is the cheese base plus sauce, so it adds up the same parts as the sauce base plus
        // mozzarella.
        int sauce = GameSetting.PriceSauce + GameSetting.PriceBunPizza;
        int cheese = GameSetting.PriceBunPizza + GameSetting.PriceMozarella;
        switch (id)
        {
            case 1: return sauce;
            case 2: return cheese;
            case 3: return cheese + GameSetting.PriceSauce;
            case 4: return sauce + GameSetting.PricePeppers;
            case 5: return cheese + GameSetting.PricePeppers + GameSetting.PriceSauce;
            case 6: return sauce + GameSetting.PriceMushrooms;
            case 7: return sauce + GameSetting.PriceMushrooms + GameSetting.PriceMozarella;
            case 8: return sauce + GameSetting.PricePeppers + GameSetting.PriceMushrooms + GameSetting.PriceMozarella;
            case 9: return sauce + GameSetting.PriceMozarella + GameSetting.PricePepperoni;
            case 10: return sauce + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PricePeppers;
            case 11: return sauce + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PriceMushrooms;
            case 12: return sauce + GameSetting.PriceMozarella + GameSetting.PricePepperoni + GameSetting.PriceMushrooms + GameSetting.PricePeppers;
            case 13: return GameSetting.PriceSodaPizza;
            case 14: return GameSetting.PriceChicken;
        }
        return 0;
    }

    /// <summary>Deli as DragOrderFood7 prices it: sandwiches 1-7, donut 8, soda 9, soup 10.</summary>
    static int PriceDeli(int id)
    {
        // Each sandwich from 1 to 7 starts from bun plus meat and adds its fillings, while ids 8
        // to 10 are single items priced alone.
        int bunMeat = GameSetting.PriceBun7 + GameSetting.PriceMeat7;
        switch (id)
        {
            case 1: return bunMeat;
            case 2: return bunMeat + GameSetting.PriceSalad7;
            case 3: return bunMeat + GameSetting.PriceCheese7;
            case 4: return bunMeat + GameSetting.PriceCheese7 + GameSetting.PriceSalad7;
            case 5: return bunMeat + GameSetting.PriceCheese7 + GameSetting.PriceTomato7;
            case 6: return bunMeat + GameSetting.PriceTomato7 + GameSetting.PriceSalad7;
            case 7: return bunMeat + GameSetting.PriceCheese7 + GameSetting.PriceSalad7 + GameSetting.PriceTomato7;
            case 8: return GameSetting.PriceDonut7;
            case 9: return GameSetting.PriceSoda7;
            case 10: return GameSetting.PriceSoup7;
        }
        return 0;
    }

    /// <summary>Cakes as DragOrderFood8 prices them: vanilla cakes 1-12 with icing and topping, canolli 13, cream 14.</summary>
    static int PriceCake(int id)
    {
        // The icing array is indexed pink, chocolate, white, and each band of cake ids below walks
        // through it in that order.
        int[] icing = { CakeShopData.PricePink, CakeShopData.PriceChocolateIcing, CakeShopData.PriceWhite };
        if (id >= 1 && id <= 6)
        {
            // (id - 1) / 2 pairs the ids by icing, and odd or even picks the topping. For example,
            // id 3 is vanilla + chocolate icing + strawberry, and id 4 has the same icing with
            // chocolate flake.
            return CakeShopData.PriceVanilla + icing[(id - 1) / 2] + (id % 2 == 1 ? CakeShopData.PriceStrawBerry : CakeShopData.PriceChocolateFlake);
        }
        if (id >= 7 && id <= 9)
        {
            // id - 7 maps 7, 8 and 9 to pink, chocolate and white, each topped with blueberry.
            return CakeShopData.PriceVanilla + icing[id - 7] + CakeShopData.PriceBlueBurry;
        }
        if (id >= 10 && id <= 12)
        {
            // Cakes 10 to 12 carry icing only, with no topping price.
            return CakeShopData.PriceVanilla + icing[id - 10];
        }
        switch (id)
        {
            case 13: return CakeShopData.PriceCanolli;
            case 14: return CakeShopData.PriceCream;
        }
        return 0;
    }

    /// <summary>Ice cream as DragOrderFood9 prices it: waffles 1-3, cookies 4-6, float 7.</summary>
    static int PriceIceCream(int id)
    {
        // Waffle and cookie each combine the cone with its cream; ids 2-3 and 5-6 add toppings,
        // and id 7 is priced alone.
        int waffle = CreamData.PriceWaffle + CreamData.PriceCreamWaffle;
        int cookie = CreamData.PriceCookie + CreamData.PriceCreamCookie;
        switch (id)
        {
            case 1: return waffle;
            case 2: return waffle + CreamData.PriceSauce;
            case 3: return waffle + CreamData.PriceSauce + CreamData.PriceCherry;
            case 4: return cookie;
            case 5: return cookie + CreamData.PriceChocolate;
            case 6: return cookie + CreamData.PriceSprinkes;
            case 7: return CreamData.PriceBeer;
        }
        return 0;
    }

    /// <summary>Burger ids as DragOderFood prices them: 1 burger, 2 cheese, 3 lettuce, 4 bacon, 5 tomato; 8 soda.</summary>
    static int PriceBurger(int id)
    {
        // Each listed burger is bun plus meat plus its toppings, so id 4 holds bacon and cheese.
        // Ids 6 and 7, like any id not listed, give 0.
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
        // The soups and tea are checked before the range test because their ids lie outside 1 to
        // 32.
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
        // An id splits into a garnish band, (id - 1) / 8, and a roll, (id - 1) % 8. For example,
        // id 20 gives garnish 2 and roll 3, so seaweed (odd roll), salmon (filling 3 / 2 = 1) and
        // ginger are added to the rice.
        int garnish = (id - 1) / 8;
        int roll = (id - 1) % 8;
        int price = GameSetting.PriceRice;
        if (roll % 2 == 1)
        {
            price += GameSetting.PriceSeaWeed;
        }
        int filling = roll / 2;
        // Filling 3 is the tuna-and-avocado roll, so it passes both the tuna test and the avocado
        // test.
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
        // Garnish 3 passes both tests, so ids 25 to 32 pay for wasabi and ginger together.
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
            // Ids 1 to 4 build on PriceFish and ids 5 to 8 on PriceShrimp, each adding one or both
            // of its two extras. For example, id 4 is PriceFish + PriceLemond + PriceMazine.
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
