/// <summary>The kinds of purchase, for the change log.</summary>
public enum IAP_TYPE
{
    WHISKS_PACK,
    BUNDLE_PACK,
    SUBSCRIPTION_PACK
}
