using UnityEngine;

/// <summary>The internet check: the device reports whether it is reachable.</summary>
public class SkeletonIRVExample : MonoBehaviour
{
    public static bool HasInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
