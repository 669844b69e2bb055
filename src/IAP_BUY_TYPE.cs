namespace GameSupport
{
    /// <summary>What the last purchase was, for the reward it gives.</summary>
    public enum IAP_BUY_TYPE
    {
        NORMAL,
        STARTERPACK,
        NONE
    }
}
