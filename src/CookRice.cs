/*
 * Plays the rice-cooking Spine animation chosen by the pan upgrade level, at double speed under
 * fast cooking. DoneCookRice shows one rice slot on ItemFood.intance per upgrade level, resets the
 * pan state in GameManage and may move the rice tutorial on. It then clears the animation and
 * disables the object.
 */
using UnityEngine;

public class CookRice : MonoBehaviour
{


    public Spine.Unity.SkeletonAnimation skeleton;
    float timeAnim;
    protected GameManage _manage;
    /// <summary>
    /// Found lazily through the GameController tag; the scene needs such an object carrying
    /// GameManage.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }

    private void OnEnable()
    {
        // Halving the time and doubling timeScale keep the timer in step with the animation, e.g.
        // TimeRice 6 becomes 3 at speed 2.
        timeAnim = GameSetting.TimeRice;
        if (GameConstan.fastCooking)
        {
            timeAnim = GameSetting.TimeRice / 2f;
            skeleton.timeScale = 2f;
        }
        // A level outside 1–3 leaves the previous AnimationName in place.
        switch (GameSetting.PanSushiUp)
        {
            case 1:
                skeleton.AnimationName = "rise_1";
                break;
            case 2:
                skeleton.AnimationName = "rise_2";
                break;
            case 3:
                skeleton.AnimationName = "rise_3";
                break;
        }
    }
    /// <summary>
    /// Any level other than 1 or 2 reveals all three slots, so riceCook must hold at least three
    /// entries.
    /// </summary>
    public void DoneCookRice()
    {
        if (GameSetting.PanSushiUp == 1)
        {
            ItemFood.intance.riceCook[0].SetActive(true);
        }
        else if (GameSetting.PanSushiUp == 2)
        {
            ItemFood.intance.riceCook[0].SetActive(true);
            ItemFood.intance.riceCook[1].SetActive(true);
        }
        else
        {
            ItemFood.intance.riceCook[0].SetActive(true);
            ItemFood.intance.riceCook[1].SetActive(true);
            ItemFood.intance.riceCook[2].SetActive(true);
        }
        Manage.SetState_Round_Pan["Meat0"] = 0;
        if (TutorialRes4.isTutorial && TutorialRes4.instance != null)
        {
            if (GameSetting.Num_Levels == 131)
            {
                // The tutorial moves to step 3 only on level 131 while TutorialRes4 is active.
                TutorialRes4.instance.SetStep(3);
            }
        }

        // Clearing the name before deactivating means the next OnEnable sets the animation afresh.
        skeleton.AnimationName = string.Empty;
        gameObject.SetActive(false);
    }
}
