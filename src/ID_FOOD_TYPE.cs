/// <summary>What happened to a dish, for the dish counts that SupportTracking keeps.</summary>
public enum ID_FOOD_TYPE
{
    Serve
}
