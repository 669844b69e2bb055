/// <summary>Why coins changed, for the tracking.</summary>
public enum EVENT_COIN
{
    FINISH_TUTORIAL_LOSE,
    BUY_DECORATE_ITEM,
    ENDLESS_LEVEL,
    DAILY_HAPINESS_REWARD
}
