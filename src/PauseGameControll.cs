/// <summary>Set while the pause menu has paused the level.</summary>
public static class PauseGameControll
{
    public static bool inPauseGame;
}
