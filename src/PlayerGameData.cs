/// <summary>The player's progress as it is saved on the cloud.</summary>
public class PlayerGameData
{
    public int completedLevels;
}
