/// <summary>What the watched video earns: a gem when isGem is set.</summary>
public static class watchVideoForEarn
{
    public static bool isGem;
}
