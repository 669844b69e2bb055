/// <summary>The boosts the boost shop sells.</summary>
public enum KindBoost
{
    None
}
