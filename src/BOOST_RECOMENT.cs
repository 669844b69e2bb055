namespace GameSupport
{
    /// <summary>The boost the level screen suggests.</summary>
    public enum BOOST_RECOMENT
    {
        NONE,
        X2,
        PAN,
        TIME
    }
}
