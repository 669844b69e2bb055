/*
 * Shown only when the rating popup set fromRate. Pressing it requests an in-app review on matching
 * OS versions and opens the store page otherwise, then records that the game was rated and hides
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRate : MonoBehaviour
{
    void Start()
    {
        if (RatingPopup.fromRate == false)
            this.gameObject.SetActive(false);
    }

    public void SendRate()
    {
        string operatingSystem = SystemInfo.operatingSystem;
        // Drops the first four characters of the OS description before matching version
        // substrings.
        operatingSystem = operatingSystem.Substring(4, operatingSystem.Length - 4);
        // Plain substring checks, so for example any version text containing "12." matches.
        if (operatingSystem.Contains("10.3") || operatingSystem.Contains("10.4") ||
            operatingSystem.Contains("10.11") || operatingSystem.Contains("11.") ||
            operatingSystem.Contains("12.") || operatingSystem.Contains("13.") ||
            operatingSystem.Contains("14."))
            NativeReviewRequest.RequestReview();
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenroza.cookit");
        }

        // Stored through DataSyncUtils so the rated state persists.
        DataSyncUtils.SetInt("isAlreadyRateGame", 1);

        SoundManager.instance.SoundButtonClick();
        this.gameObject.SetActive(false);
    }
}
