using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seafood kitchen's cooking clock, a child of the pan, glass or machine it times. The fill grows
/// to 1 over _timeNum seconds while the game plays. A fish or lobster pan, once cooked, starts its burn
/// countdown (GameConstan.TimeBurnItem) and a second expiry burns it; a coke fills the glass (id 9); the
/// soup machine is marked done and its empty bowl slots hold soup (10).
/// </summary>
public class TimeCooking5 : MonoBehaviour
{
    public enum FoodOption
    {
        Fish = 0,
        Shrimp = 1,
        Coke = 2,
        Machine = 3
    }

    public FoodOption _foodOption;
    public float _timeNum = 0;
    public Image imgClockFull;
    private float _timeCook;
    private bool isComplete;

    void OnEnable()
    {
        _timeCook = 0;
        isComplete = false;
        if (imgClockFull != null)
        {
            imgClockFull.fillAmount = 0;
        }
        if (_foodOption == FoodOption.Machine)
        {
            // The soup machine cooks again: not done until this clock runs out.
            GetComponentInParent<DragButton5>().burn = false;
        }
    }

    void Update()
    {
        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            return;
        }
        _timeCook += Time.deltaTime;
        if (imgClockFull != null && _timeNum > 0)
        {
            imgClockFull.fillAmount = _timeCook / _timeNum;
        }
        if (_timeCook < _timeNum)
        {
            return;
        }
        _timeCook = 0;
        DragButton5 button = GetComponentInParent<DragButton5>();
        switch (_foodOption)
        {
            case FoodOption.Coke:
                GetComponentInParent<DragOrderFood5>().idFood = 9;
                SoundManager.instance.Sound_dinkDone();
                gameObject.SetActive(false);
                break;
            case FoodOption.Machine:
                button.burn = true;
                // The soup is ready to pour: an empty bowl slot that the machine's tap shows serves soup (10).
                GameManage manage = GameManage.instance;
                for (int i = 0; i < manage.Fried.Length; i++)
                {
                    if (manage.List_Fried["Fried" + i] == 0)
                    {
                        manage.Fried[i].GetComponent<DragOrderFood5>().idFood = 10;
                    }
                }
                gameObject.SetActive(false);
                break;
            default:
                if (!isComplete)
                {
                    isComplete = true;
                    if (_foodOption == FoodOption.Fish)
                    {
                        button.MeatCompletel = true;
                    }
                    else
                    {
                        button.SucsageComplete = true;
                    }
                    SoundManager.instance.Sound_Meat_Done();
                    if (GameConstan.notFire || TutorialRestaurant1.isTutorial)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        _timeNum = GameConstan.TimeBurnItem;
                    }
                }
                else
                {
                    button.MeatCompletel = false;
                    button.SucsageComplete = false;
                    button.burn = true;
                    GameSetting.hasBurn = true;
                    AchievementControl.isBurn = true;
                    SupportTracking.item_fire++;
                    SoundManager.instance.Sound_Meat_Burn();
                    gameObject.SetActive(false);
                    if (GameSetting.LevelNoBurn())
                    {
                        GameSetting.numTypeError = 1;
                        TopBar.instance.CallGameLost();
                    }
                    if (GameSetting.isEndlessLv)
                    {
                        GameSetting.typeError = GameSetting.TypeError.NoBurn;
                        TopBar.instance.CallGameLostEndless();
                    }
                }
                break;
        }
    }
}
