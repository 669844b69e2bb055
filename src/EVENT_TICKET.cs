/// <summary>Why endless tickets changed, for the tracking.</summary>
public enum EVENT_TICKET
{
    UNLOCK_ENDLESS,
    BUY_1TICKET,
    BUY_BUNDLE_PACKS
}
