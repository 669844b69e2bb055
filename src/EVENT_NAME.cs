/// <summary>Why gems changed, for the change log and the tracking.</summary>
public enum EVENT_NAME
{
    RATE_REWARD,
    BUY_TICKET,
    UPGRADE
}
