/// <summary>The boosts that can be used during an endless run, as the analytics name them.</summary>
public enum During_boost
{
    grocery,
    happyHour
}
