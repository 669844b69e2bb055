/// <summary>The upgradeable items of the deli kitchen (DragProductUpgrade7, SetInforProduct7).</summary>
public enum Product_Type7
{
    SubwayPan,
    DonutPan,
    SubwayDish,
    DonutDish,
    Bun,
    Donut,
    Salad,
    Meat,
    Cola,
    ColaMachine,
    Cheese,
    Tomato,
    SoupMachine,
    Soup
}
