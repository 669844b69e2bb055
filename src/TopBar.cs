using UnityEngine;
using UnityEngine.UI;

/// <summary>The in-level bar.</summary>
public class TopBar : MonoBehaviour
{
    public static TopBar instance;
    public UnityEngine.UI.Text txtCoins;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Opens the lost panel.</summary>
    public void CallGameLost()
    {
        GameManage.instance._gameLose.SetActive(true);
    }

    public Image iconCoins;
    public Text txtCombo;
    /// <summary>The goal's progress bar (coins, customers, hearts or dishes over STAR1).</summary>
    public Image progress;
    public Text txtProgress;
    public Text txtXP;

    /// <summary>The coin count and the progress toward a coin or customer goal (dish and heart goals move their own bar).</summary>
    public void updateProgressCoin()
    {
        txtCoins.text = GameSetting.Current_Coins.ToString();
        if (GameSetting.LevelDish() || GameSetting.LevelHeart())
        {
            return;
        }
        UpdateProgress(GameSetting.LevelCoin() ? GameSetting.Current_Coins : GameSetting.Current_Cus);
    }

    public void updateProgressGem()
    {
        UpdateProgress(GameSetting.Current_Gems);
    }

    public void updateProgressHeart()
    {
        UpdateProgress(GameSetting.Current_Heart);
    }

    /// <summary>The sushi kitchen's served-dish count.</summary>
    public void updateProcessXP(int xp)
    {
        if (txtXP != null)
        {
            txtXP.text = xp.ToString();
        }
    }

    void UpdateProgress(int value)
    {
        if (progress != null && GameSetting.STAR1 > 0)
        {
            progress.fillAmount = (float)value / GameSetting.STAR1;
        }
        if (txtProgress != null)
        {
            txtProgress.text = value + "/" + GameSetting.STAR1;
        }
    }

    /// <summary>The combo streak shown on the bar starts again.</summary>
    public void ResetCombo()
    {
        if (txtCombo != null)
        {
            txtCombo.text = "";
        }
    }

    /// <summary>An endless run ends: FxError shows why (typeError), then the finish popup.</summary>
    public void CallGameLostEndless()
    {
        GameSetting._gameState = GameSetting.GameState.isGameover;
        EndlessManager.instance.fxError.SetActive(true);
    }

    /// <summary>The second chance was declined: the lost panel.</summary>
    public void CallGameLostGame()
    {
        CallGameLost();
    }

    /// <summary>The first food ever thrown away: the trash hint (once, until its key is saved) pauses the level.</summary>
    public void CallTutorialTrash()
    {
        if (PlayerPrefs.HasKey(TutorialTrash.TrashKey) || TutorialTrash.isTutorial || GameSetting.isEndlessLv
            || GameSetting._gameState == GameSetting.GameState.isGameover)
        {
            return;
        }
        GameSetting._gameState = GameSetting.GameState.isPause;
        TutorialTrash.isTutorial = true;
        GameObject tutorial = Instantiate(Resources.Load("Prefab/Tutorial/TutorialTrash"), Vector3.one, Quaternion.identity) as GameObject;
        tutorial.transform.SetParent(GameObject.Find("Canvas/Panel").transform);
        tutorial.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        tutorial.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        tutorial.transform.localScale = Vector3.one;
    }
}
