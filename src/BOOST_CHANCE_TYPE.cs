/// <summary>How a boost count changed, for the tracking.</summary>
public enum BOOST_CHANCE_TYPE
{
    SPENT,
    EARNED
}
