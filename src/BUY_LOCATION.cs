/// <summary>Where a booster was bought, for the change log.</summary>
public enum BUY_LOCATION
{
    LEVEL_SCREEN,
    GAME_PAUSE
}
