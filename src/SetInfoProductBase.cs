using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the upgrade popups of the Mexican, sushi and deli tiles (SetInfoProduct1, SetInfoProduct4,
/// SetInforProduct7) share, as SetInfoProduct2 does it for the donut tiles. Upgrade stops at level
/// 3; when the price can be paid, or the tile has flagged a gem conversion, it raises and saves the
/// level, pays or clears the flag, and refreshes the top bar and the tiles, with the effect on the
/// upgraded one. Otherwise it opens the tile's convert popup.
/// </summary>
public abstract class SetInfoProductBase : MonoBehaviour
{
    /// <summary>The new cook time of a pan or machine (the next rank's value).</summary>
    public int setNew;
    public int _price;
    public int _priceGem;
    public Text nameItem;
    public int idProductItem;

    [SerializeField] GameObject bgBlack, panelObject;

    [SerializeField] Button btnUprgade;

    protected abstract bool BuyConvert { get; set; }

    /// <summary>
    /// The level of the chosen item, where the tiles and the kitchen read it, and the key it is
    /// saved under.
    /// </summary>
    protected abstract ref int Level(out string key);

    /// <summary>Saves the raised level under its key, and a pan's or machine's new cook time.</summary>
    protected abstract void Save(string key, int level);

    protected abstract void ShowConvertPopup();

    /// <summary>
    /// Refreshes the tiles: the upgraded one (idProductItem) anew, with the effect, and the others'
    /// state.
    /// </summary>
    protected abstract void RefreshTiles();

    private void OnEnable()
    {
        btnUprgade.enabled = true;
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        bgBlack.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    public void Upgrade()
    {
        btnUprgade.enabled = false;
        Closed();
        SoundManager.instance.SoundButtonClick();
        string key;
        ref int level = ref Level(out key);
        if (level == 3)
        {
            return;
        }

        if (GameConstan.GetCoin() >= _price && GameConstan.GetGem() >= _priceGem || BuyConvert)
        {
            level++;
            Save(key, level);
            if (!BuyConvert)
            {
                GameConstan.BuyUpgrade(_price, _priceGem, true);
            }
            else
            {
                BuyConvert = false;
            }

            TopBarMap.instance.updateCoinGem();
            TopBarMap.instance.CheckUpgrade();
            RefreshTiles();
            UpgradeManage.intance.updateRecomentShow();
        }
        else
        {
            ShowConvertPopup();
            if (!TutorialUpgrade.isTutorial)
            {
                btnUprgade.enabled = true;
            }
        }
    }

    public void Closed()
    {
        bgBlack.SetActive(false);
        panelObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

    /// <summary>
    /// The upgraded tile is drawn above its neighbours, pulses to 1.2 and back, gets a star and the
    /// gift sound; a second later the star and the extra Canvas go. Tile clicks wait
    /// (UpgradeManage.isEffectUpgrade) until then.
    /// </summary>
    protected static void PlayEffect(GameObject item)
    {
        item.AddComponent<Canvas>();
        item.GetComponent<Canvas>().overrideSorting = true;
        item.GetComponent<Canvas>().sortingOrder = 2;
        UpgradeManage.isEffectUpgrade = true;
        LeanTween.scale(item, new Vector3(1.2f, 1.2f, 1f), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(delegate ()
        {
            LeanTween.scale(item, Vector3.one, 0.3f).setUseEstimatedTime(true).setOnComplete(delegate ()
            {
                GameObject starUpgrade = Instantiate(UIUpgradeHandle.Instance.FxUpgradeItem, Vector3.one, Quaternion.identity);
                starUpgrade.transform.parent = item.transform;
                starUpgrade.transform.localScale = Vector3.one;
                starUpgrade.transform.localPosition = new Vector3(0, 20, 0);
                starUpgrade.SetActive(true);
                SoundManager.instance.Sound_Open_Gift();
                DOVirtual.DelayedCall(1f, () =>
                {
                    Destroy(starUpgrade);
                    Destroy(item.GetComponent<Canvas>());
                    UpgradeManage.isEffectUpgrade = false;
                }, true);
            });
        });
    }
}
