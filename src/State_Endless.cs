/// <summary>How a scene is entered from the endless popup.</summary>
public enum State_Endless
{
    Normal,
    Upgrade
}
