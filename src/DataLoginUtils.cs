/// <summary>How the player is signed in for the cloud sync: 0 or less when not signed in.</summary>
public static class DataLoginUtils
{
    public static int SyncLoginType;
}
