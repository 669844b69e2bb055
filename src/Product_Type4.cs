/// <summary>The upgradeable items of the sushi kitchen (DragProductUpgrade4, SetInfoProduct4).</summary>
public enum Product_Type4
{
    PanSushi,
    PanSoup,
    Soup,
    DishSushi,
    Rice,
    Seaweed,
    Tuna,
    Salmon,
    Avocado,
    Wasabi,
    Ginger,
    Onion,
    Tea,
    TeaMachine
}
