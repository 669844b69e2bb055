using System;

/// <summary>
/// The game's cloud-save client. A sync that needs the player's answer leaves callBackDataAction for
/// the loading scene to run.
/// </summary>
public class APIServerHandler : SingletonPersistent<APIServerHandler>
{
    public Action callBackDataAction;

    public bool HasCallBackSync()
    {
        return callBackDataAction != null;
    }
}
