/// <summary>
/// Room numbers reported by UnityAnalyticsManager.Decoration_made, the same numbers as the rooms'
/// Dem{n} timer keys (Dem3 sushi, Dem8 seafood).
/// </summary>
public static class DecorateChange
{
    public const int SUSHI_SHOP = 3;
    public const int SEAFOOD_SHOP = 8;
}
