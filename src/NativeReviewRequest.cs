using UnityEngine;

/// <summary>The store's in-app review: the stand-in store page opens instead.</summary>
public static class NativeReviewRequest
{
    public static void RequestReview()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
