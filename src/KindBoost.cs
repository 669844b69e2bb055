/// <summary>The boosts the boost shop sells.</summary>
public enum KindBoost
{
    None,
    Boost1,
    Boost2,
    Boost3
}
