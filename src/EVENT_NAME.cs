/// <summary>Why gems changed, for the change log and the tracking.</summary>
public enum EVENT_NAME
{
    RATE_REWARD,
    BUY_TICKET,
    BUY_WHISKS_PACKS,
    BUY_SUBSCRIPTION_PACKS,
    BUY_BUNDLE_PACKS,
    UPGRADE,
    BUY_DECORATE,
    BUY_TIME_DECORATE,
    BUY_BOOST,
    BUY_NSC,
    ENDLESS_LEVEL_REWARD,
    DAILY_HAPPINESS
}
