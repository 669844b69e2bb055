namespace GameSupport
{
    /// <summary>Why lives are unlimited just now.</summary>
    public enum HEART_INFINITE
    {
        NONE,
        FREE_BY_IAP,
        FREE_HOUR,
        DAILY_PACK
    }
}
