/*
 * Fills the toast's text with the localized achievement name, looked up by its type, followed by
 * the level reached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The achievement toast on the map.</summary>
public class UIAchievementAlert : MonoBehaviour
{
    public Text txtContent;

    public void OnSetData(AchievementItem achievementItem)
    {
        txtContent.text = LocalizationText.GetText("Achievement" + achievementItem.archivnetType) + " " + achievementItem.levelComplete;
    }
}
