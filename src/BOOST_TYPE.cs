/// <summary>The in-level boosts, for the tracking.</summary>
public enum BOOST_TYPE
{
    LOLLIPOP,
    GROSERY,
    HAPPY_HOUR
}
