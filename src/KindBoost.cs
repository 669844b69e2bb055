/// <summary>The boosts the boost shop sells.</summary>
public enum KindBoost
{
    None,
    // area 11: boosts, lives, shop, endless
    Boost1,
    Boost2,
    Boost3
}
