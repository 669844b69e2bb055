/// <summary>The shop's tabs.</summary>
public enum IAP_TAB
{
}
