/// <summary>The VIP subscriptions, for the analytics.</summary>
public enum SubscriptionType
{
    chef,
    masterChef
}
