using System;

/// <summary>
/// The game's cloud-save client. A sync that needs the player's answer leaves callBackDataAction for
/// the loading scene to run.
/// </summary>
public class APIServerHandler : SingletonPersistent<APIServerHandler>
{
    public Action callBackDataAction;
    /// <summary>A sign-in reward waiting to be shown on the map.</summary>
    public Action rewardLoginCallBack;

    public void LoginRewardCallBack()
    {
        Action callBack = rewardLoginCallBack;
        rewardLoginCallBack = null;
        callBack();
    }

    public bool HasCallBackSync()
    {
        return callBackDataAction != null;
    }
}
