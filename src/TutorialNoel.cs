/*
 * Marks a one-off tutorial as running from Start on. Finish clears the static flag, persists
 * TutorialNoel, removes a hand object if one exists at a fixed scene path, then destroys its own
 * GameObject.
 */
using UnityEngine;

public class TutorialNoel : MonoBehaviour
{
    public static bool isTutorial;
    public static TutorialNoel intance;

    // Use this for initialization
    void Start()
    {
        isTutorial = true;
        intance = this;
    }
    public void Finish()
    {
        isTutorial = false;
        DataSyncUtils.SetInt("TutorialNoel", 1);
        GameObject obj = GameObject.Find("Canvas/Customer/Character9(Clone)/handNoel");
        if (obj)
        {
            Destroy(obj);
        }
        Destroy(this.gameObject);
    }
}
