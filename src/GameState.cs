namespace GameSupport
{
    /// <summary>How the last level ended, as the map reads it.</summary>
    public enum GameState
    {
        START,
        WIN,
        FAIL,
        FINISH_ENDLESS
    }
}
