/// <summary>
/// What a generic upgrade tile (DragUpgradeControl) raises: a count, a price, a time, or a count
/// and a time; its popup shows the matching values.
/// </summary>
public enum TypeUpgrade
{
    Number,
    Price,
    Time,
    TimeAndNumber
}
