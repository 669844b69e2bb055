/// <summary>Why coins changed, for the tracking.</summary>
public enum EVENT_COIN
{
    FINISH_TUTORIAL_LOSE,
    // area 10: decoration
    BUY_DECORATE_ITEM,
    // area 11: boosts, lives, shop, endless
    ENDLESS_LEVEL,
    DAILY_HAPINESS_REWARD
}
