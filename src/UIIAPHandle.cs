/*
 * Runs the overlay and reward animation after a purchase. OnPlayEffect darkens the bottom overlay
 * and, 0.8 s later on unscaled time, instantiates one of three effect prefabs under parentEffect,
 * chosen by which amounts are zero. The spawned effect calls back into onSetAlphaPlay and
 * onSetAlphaCompleted to fade the overlays. DesestroyEffect ends the sequence early: it stops the
 * pending call, destroys the spawned effect and restores the music and the top bar.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIIAPHandle : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later instances leave it pointing at the first.
    /// </summary>
    public static UIIAPHandle Instance = null;

    [SerializeField]
    private GameObject prefabUIEffectHandle;
    [SerializeField]
    private Image overlayTop, overlayBottom;
    [SerializeField]
    private GameObject prefabEffectGem;
    [SerializeField]
    private GameObject prefabEffectCoin;
    [SerializeField]
    private GameObject prefabEffectCoinGem;
    [SerializeField]
    private GameObject parentEffect;
    UIEffectGem uiEffectGem;
    UIEffectCoinIAP uiEffectCoinIAP;
    UIEffectCoinGem uiEFfectCoinGem;

    /// <summary>
    /// Holds the delayed call from OnPlayEffect so that OnDisable and DesestroyEffect can kill it;
    /// Kill(true) completes the tween before killing it.
    /// </summary>
    Tween tween;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        overlayBottom.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        tween.Kill(true);
    }

    public void OnPlayEffect(int coin, int gem)
    {
        GameSupport.GameSupportUI.playingEffectIAP = true;
        overlayBottom.gameObject.SetActive(true);
        // Alpha is reset to 0 first, so the 1 s fade always climbs from transparent to 0.8.
        GameConstan.OnSetAlpha(overlayBottom, 0);
        overlayBottom.DOFade(0.8f, 1f).SetUpdate(true).OnComplete(() =>
        {
        });
        tween = DOVirtual.DelayedCall(0.8f, () =>
        {
            OnCreateEffectGem(coin, gem);
        }).SetUpdate(true);

    }

    public void onSetAlphaPlay()
    {
        overlayBottom.DOFade(0f, 0.5f).SetUpdate(true).OnComplete(() =>
        {
        });
        overlayTop.DOFade(0f, 0.5f).SetUpdate(true).OnComplete(() =>
        {
        });
    }

    public void onSetAlphaCompleted()
    {
        // The top overlay waits 1 s and fades to 0.8 over 0.5 s; only then is the bottom overlay
        // hidden.
        overlayTop.DOFade(0.8f, 0.5f).SetDelay(1f).SetUpdate(true).OnComplete(() =>
        {
            overlayBottom.gameObject.SetActive(false);
        });
    }

    void OnCreateEffectGem(int coin, int gem = 0)
    {
        GameObject obj = null;
        // Example: (0, 50) builds the gem effect, (100, 0) the coin effect and (100, 50) the
        // combined one; (0, 0) falls into the gem branch.
        if (coin == 0)
        {
            obj = Instantiate(prefabEffectGem, Vector3.one, Quaternion.identity, parentEffect.transform);
            uiEffectGem = obj.GetComponent<UIEffectGem>();
            uiEffectGem.onSetText(gem);
        }
        else if (gem == 0)
        {
            obj = Instantiate(prefabEffectCoin, Vector3.one, Quaternion.identity, parentEffect.transform);
            uiEffectCoinIAP = obj.GetComponent<UIEffectCoinIAP>();
            uiEffectCoinIAP.onSetText(coin);
        }
        else
        {
            obj = Instantiate(prefabEffectCoinGem, Vector3.one, Quaternion.identity, parentEffect.transform);
            uiEFfectCoinGem = obj.GetComponent<UIEffectCoinGem>();
            uiEFfectCoinGem.onSetText(coin, gem);
        }
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
    }

    public void DesestroyEffect()
    {
        GameSupport.GameSupportUI.playingEffectIAP = false;

        if (MapController.instance)
        {
            TopBarMap.instance.updateCoinGem();
            if (!MapController.instance.audioMap.isPlaying)
            {
                MapController.instance.audioMap.UnPause();
            }
        }
        else if (UpgradeManage.intance)
        {
            UpgradeManage.intance.OnPlayUpgradeBGSound();
            TopBarMap.instance.updateCoinGem();
        }

        if (GameManage.instance)
        {
            GameManage.instance.OnSetActiveTopbarMap(false);
        }

        if (UICameraHandle.Instance)
        {
            UICameraHandle.Instance.OnSetSizeCamera(true);
        }

        tween.Kill(true);
        // Only the first child under parentEffect is removed, which is where OnCreateEffectGem
        // places its single effect.
        if (parentEffect.transform.childCount > 0)
        {
            Destroy(parentEffect.transform.GetChild(0).gameObject);
        }
        overlayBottom.gameObject.SetActive(false);
        IAPItem.CheckShowIapAfter();
    }
    public void OnPlayEffectGiftBox(ModelReward modelReward)
    {
        // Delegates to UIManager with sorting order 7, auto-opening on and no claim or init
        // callback.
        SingletonPersistent<UIManager>.Instance.CreateGiftBoxAutoDestroy(transform, modelReward, 7, null, null, true);
    }
}
