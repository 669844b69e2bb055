/// <summary>Small helpers shared by the shop popups.</summary>
public static class GameUtils
{
    /// <summary>The booster's name as the change log writes it (the names BuyBoost uses).</summary>
    public static string GetBoosterNameByType(KindBoost kind)
    {
        switch (kind)
        {
            case KindBoost.Boost1:
                return "NotFire";
            case KindBoost.Boost2:
                return "DoubleCoin";
            case KindBoost.Boost3:
                return "FastCook";
            default:
                return kind.ToString();
        }
    }
}
