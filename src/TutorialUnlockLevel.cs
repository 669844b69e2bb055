/*
 * Stretches its rect to its anchors at start. Its button only closes the panel when more than five
 * levels are unlocked. Otherwise it runs the first card unlock, refreshes the levels, persists
 * TutorialCard and closes the panel.
 */
using UnityEngine;

public class TutorialUnlockLevel : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
    }
    public void ClickButton()
    {
        if (GameConstan.GetLevelUnlock() > 5)
        {
            gameObject.SetActive(false);
        }
        else
        {
            LoadData.instance.unlock1.ClickUnlock();
            LoadData.instance.LoadShowLevel();
            DataSyncUtils.SetInt("TutorialCard", 1);
            gameObject.SetActive(false);
        }
    }
}
