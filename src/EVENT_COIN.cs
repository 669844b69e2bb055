/// <summary>Why coins changed, for the tracking.</summary>
public enum EVENT_COIN
{
    FINISH_TUTORIAL_LOSE,
    // area 11: boosts, lives, shop, endless
    ENDLESS_LEVEL,
    DAILY_HAPINESS_REWARD
}
