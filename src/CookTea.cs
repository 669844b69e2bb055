/*
 * Runs the tea machine. On enable it plays its sound at the saved volume, picks tea1–tea3 by
 * machine level, hides the tea image and lights the LED. Either done method then shows the tea,
 * sets food id 35 and the upgraded cup sprite, turns the LED off and disables the object. Only
 * DoneCookTea plays the finished sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookTea : MonoBehaviour
{
    [SerializeField]
    Image imageTea;
    [SerializeField]
    Image imageCup;
    [SerializeField]
    DragOderFood4 dragOrder;
    [SerializeField]
    Spine.Unity.SkeletonAnimation skeleton;
    [SerializeField]
    GameObject teaLed;
    public float timeAnim;
    public AudioSource audio;
    int numberfix;
    private void OnEnable()
    {
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
        // Higher levels play slower (0.9, 0.8, 0.7), and fast cooking doubles each one as it
        // halves timeAnim, e.g. level 2 with TimeTea 4 gives 2 at 1.6.
        switch (GameSetting.TeaMachineUp)
        {
            case 1:
                skeleton.AnimationName = "tea1";
                skeleton.timeScale = 0.9f;
                timeAnim = GameSetting.TimeTea;
                if (GameConstan.fastCooking)
                {
                    timeAnim = GameSetting.TimeTea / 2f;
                    skeleton.timeScale = 1.8f;
                }
                break;
            case 2:
                skeleton.timeScale = 0.8f;
                timeAnim = GameSetting.TimeTea;
                if (GameConstan.fastCooking)
                {
                    timeAnim = GameSetting.TimeTea / 2f;
                    skeleton.timeScale = 1.6f;
                }
                skeleton.AnimationName = "tea2";
                break;
            case 3:
                skeleton.timeScale = 0.7f;
                timeAnim = GameSetting.TimeTea;
                if (GameConstan.fastCooking)
                {
                    timeAnim = GameSetting.TimeTea / 2f;
                    skeleton.timeScale = 1.4f;
                }
                skeleton.AnimationName = "tea3";
                break;
        }
        // The tea image stays hidden while brewing; both done methods turn it back on.
        imageTea.enabled = false;
        teaLed.SetActive(true);

    }
    public void DoneCookTea()
    {
        imageTea.enabled = true;
        dragOrder.idFood = 35;
        skeleton.AnimationName = string.Empty;
        imageCup.sprite = FoodManage4.instance.GetSPriteAtlas("tea", GameSetting.TeaUp);
        // SetActive(false) does not stop this method, so the LED and sound lines after it still
        // run.
        gameObject.SetActive(false);
        teaLed.SetActive(false);
        SoundManager.instance.Sound_dinkDone();
    }
    /// <summary>
    /// Same as DoneCookTea but silent, with no done sound.
    /// </summary>
    public void DoneCookTeaFirst()
    {
        imageTea.enabled = true;
        dragOrder.idFood = 35;
        skeleton.AnimationName = string.Empty;
        imageCup.sprite = FoodManage4.instance.GetSPriteAtlas("tea", GameSetting.TeaUp);
        gameObject.SetActive(false);
        teaLed.SetActive(false);

    }
}
