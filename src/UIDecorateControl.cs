using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The decoration HUD of a room scene: the room's decoration level out of the fifteen variants,
/// the bonus bars (whisk and coin percent) and the spot images that the "done" reveal fades in.
/// The click targets call UpdatePercent from Start, so it stands in every room scene.
/// </summary>
public class UIDecorateControl : MonoBehaviour
{
    public static UIDecorateControl instace;

    /// <summary>
    /// As every room's Data class declares it: five spots of three variants.
    /// </summary>
    private const int MAX_LEVEL_DECORATE = 15;

    public Image _leftCounter;
    public Image _rightCounter;
    public Image _table;
    public Image _flower;
    public Image _machine;

    public Image imgProcess;
    public Text txtProcess;

    /// <summary>
    /// Shown as "N%", which InforDecorate reads back.
    /// </summary>
    public Text txtPercentWisk;
    public Text txtPercentCoin;

    public OpenDecorateDone openDecorateDone;

    /// <summary>
    /// Runs before the spots' Start, so each room scene sums its own spots' bonus afresh: they add
    /// to the totals until each has done so, then the lock stops them.
    /// </summary>
    void Awake()
    {
        instace = this;
        GameSetting.countAddPercent = 0;
        GameSetting.isLockAddPercent = false;
        GameSetting.PercentTotalWisk = 0;
        GameSetting.PercentTotalCoin = 0;
    }

    void Start()
    {
        UpdateStatusProcess();
    }

    public void UpdateStatusProcess()
    {
        int level = GetLevelDecorate();
        imgProcess.fillAmount = (float)level / MAX_LEVEL_DECORATE;
        txtProcess.text = level + "/" + MAX_LEVEL_DECORATE;
    }

    public void UpdatePercent()
    {
        txtPercentWisk.text = GameSetting.PercentTotalWisk + "%";
        txtPercentCoin.text = GameSetting.PercentTotalCoin + "%";
    }

    /// <summary>
    /// Plays the gift-box reveal for the spot whose build has just finished.
    /// </summary>
    public void RunEffectDecorateDone(Decorate_Type type)
    {
        openDecorateDone._type_decorate = type;
        openDecorateDone.gameObject.SetActive(true);
    }

    /// <summary>
    /// The level of the room whose click targets are in the scene.
    /// </summary>
    private int GetLevelDecorate()
    {
        if (ClickDecorateBurger.instance)
        {
            return DecorateBurgerData.GetLevelDecorate();
        }
        if (ClickDecorateCake.instance)
        {
            return DecorateCakeData.GetLevelDecorate();
        }
        if (ClickDecorateSushi.instance)
        {
            return DecorateSushiData.GetLevelDecorate();
        }
        if (ClickDecorateMexican.instance)
        {
            return DecorateMexicanData.GetLevelDecorate();
        }
        if (ClickDecorateDonut.instance)
        {
            return DecorateDonutData.GetLevelDecorate();
        }
        if (ClickDecorateSubway.instance)
        {
            return DecorateSubwayData.GetLevelDecorate();
        }
        if (ClickDecoratePizza.instance)
        {
            return DecoratePizzaData.GetLevelDecorate();
        }
        if (ClickDecorateSeafood.instance)
        {
            return DecorateSeafoodData.GetLevelDecorate();
        }
        if (ClickDecorateCream.instance)
        {
            return DecorateCreamData.GetLevelDecorate();
        }
        if (ClickDecorateControl.instance)
        {
            return ListKeyDecorate.instance.GetLevelDecorate();
        }
        return 0;
    }
}
