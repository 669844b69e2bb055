/// <summary>Where boosts were spent, bought or earned, for the tracking.</summary>
public enum BOOST_CHANCE_LOCATION
{
    Endless
}
