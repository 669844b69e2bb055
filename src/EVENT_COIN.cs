/// <summary>Why coins changed, for the tracking.</summary>
public enum EVENT_COIN
{
    FINISH_TUTORIAL_LOSE
}
