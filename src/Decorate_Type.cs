/// <summary>
/// The five decoration spots of a room. The click targets map them to IdItem 1 to 5 in this order.
/// </summary>
public enum Decorate_Type
{
    LeftCounter,
    RightCounter,
    Table,
    Flower,
    Machine
}
