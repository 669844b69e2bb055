/// <summary>
/// The upgradeable items of the Mexican kitchen: which one a DragProductUpgrade1 tile and its popup
/// stand for.
/// </summary>
public enum Product_Type1
{
    Pan_Burrito,
    Pan_Taco,
    Dish_Burrito,
    Dish_Taco,
    Burrito,
    Taco,
    MeatBurrito,
    MeatTaco,
    Salad,
    Cheese,
    Soda,
    Rice,
    Tomato,
    Guacamole,
    SodaMachine,
    GuacamoleMachine
}
