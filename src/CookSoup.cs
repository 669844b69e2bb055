/*
 * Cooks soup with a Spine animation, picking "supe_N" by the soup pan level and doubling speed
 * under fast cooking. DoneCookSoup places the finished soup into GameManage.Fried slots whose
 * "FriedN" entry in List_Fried is 0 and marks them 1. Each filled slot gets the soup sprite from
 * FoodManage4 and food id 33 on its DragOderFood4. It then sets StateMachine["Machine"] to 0 and
 * disables the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookSoup : MonoBehaviour
{

    [SerializeField]
    Spine.Unity.SkeletonAnimation skeleton;

    float timeAnim;

    protected GameManage _manage;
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
    /// <summary>
    /// As with rice, the halved timeAnim matches the doubled timeScale.
    /// </summary>
    private void OnEnable()
    {
        timeAnim = GameSetting.TimeSoup;
        if (GameConstan.fastCooking)
        {
            timeAnim = GameSetting.TimeSoup / 2f;
            skeleton.timeScale = 2f;
        }
        switch (GameSetting.PanSoupUp)
        {
            case 1:
                skeleton.AnimationName = "supe_1";
                break;
            case 2:
                skeleton.AnimationName = "supe_2";
                break;
            case 3:
                skeleton.AnimationName = "supe_3";
                break;
        }

    }
    public void DoneCookSoup()
    {
        if (GameSetting.PanSoupUp == 1)
        {
            // Level 1 fills only slot 0. If that slot is taken, no bowl is added.
            if(Manage.List_Fried["Fried0"] == 0)
            {
                Manage.List_Fried["Fried0"] = 1;
                Manage.Fried[0].SetActive(true);
                // The sprite is looked up by the name "soup-1" together with the current soup
                // upgrade level.
                Manage.Fried[0].GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("soup-1", GameSetting.PanSoupUp);
                Manage.Fried[0].GetComponent<DragOderFood4>().idFood = 33;
                LeanTween.scale(Manage.Fried[0], new Vector3(1.15f, 1.1f, 1f), .2f).setOnComplete(() =>
                {
                    LeanTween.scale(Manage.Fried[0], Vector3.one, .2f);
                });
            }
        }
        else if (GameSetting.PanSoupUp == 2)
        {
            // Level 2 checks slots 0 and 1 and fills every empty one, e.g. with Fried0 = 1 and
            // Fried1 = 0 only slot 1 is filled.
            for (int i = 0; i < 2; i++)
            {
                if (Manage.List_Fried["Fried" + i] == 0)
                {
                    // The callback runs after the loop has moved on. A C# for-loop shares one i,
                    // so the lambda captures this copy instead, or it would see i = 2.
                    int index = i;
                    Manage.List_Fried["Fried" + i] = 1;
                    Manage.Fried[i].SetActive(true);
                    Manage.Fried[i].GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("soup-1", GameSetting.PanSoupUp);
                    Manage.Fried[i].GetComponent<DragOderFood4>().idFood = 33;
                    // Each bowl pulses to 1.15 × 1.1 over 0.2 s and then returns to normal size.
                    LeanTween.scale(Manage.Fried[i], new Vector3(1.15f, 1.1f, 1f), .2f).setOnComplete(() =>
                    {
                        LeanTween.scale(Manage.Fried[index], Vector3.one, .2f);
                    });
                }

            }
        }
        else
        {
            // Any level other than 1 or 2 checks three slots, so Fried and the "Fried0"–"Fried2"
            // entries must exist.
            for (int i = 0; i < 3; i++)
            {
                if (Manage.List_Fried["Fried" + i] == 0)
                {
                    Manage.List_Fried["Fried" + i] = 1;
                    Manage.Fried[i].SetActive(true);
                    Manage.Fried[i].GetComponent<Image>().sprite = FoodManage4.instance.GetSPriteAtlas("soup-1", GameSetting.PanSoupUp);
                    Manage.Fried[i].GetComponent<DragOderFood4>().idFood = 33;
                }

            }
        }
        // The machine entry is reset however many slots were filled, including none.
        Manage.StateMachine["Machine"] = 0;
        skeleton.AnimationName = string.Empty;
        gameObject.SetActive(false);
    }
}
