/// <summary>The upgradeable items of the donut kitchen (DragProductUpgrade2, SetInfoProduct2).</summary>
public enum Product_Type2
{
    PanDonut,
    DishDonut,
    Vanilla,
    Chocolate,
    ChocolateIcing,
    Sugar,
    Jelly,
    Swirl,
    Holes,
    HoleMachine,
    Coffe,
    CoffeMachine
}
