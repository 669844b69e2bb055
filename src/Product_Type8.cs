/// <summary>The upgradeable items of the cake shop kitchen (DragProductUpgrade8, SetInforProduct8).</summary>
public enum Product_Type8
{
    PanCake,
    PanCanolli,
    DishCake,
    DishCanolli,
    Vanilla,
    Strawberry,
    ChocolateFlake,
    WhiteIcing,
    Blueburry,
    PinkIcing,
    Cream,
    Canolli,
    ChocolateIcing,
    CreamMachine
}
