/// <summary>The no-fire boost.</summary>
public static class NotFireBoost
{
    /// <summary>Set when the boost is used from the pause menu.</summary>
    public static bool isUsedFromPause;
}
