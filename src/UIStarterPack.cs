/*
 * Plays the starter-pack reward over two overlays. OnPlayEffect fades the bottom overlay to 0.8
 * alpha over one second, then spawns a coin-and-gem effect under parentEffect. DesestroyEffect
 * ends the sequence: it refreshes whichever scene is present, restores the camera, fades the top
 * overlay in and closes the starter pack, then removes the effect and hides the bottom overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStarterPack : MonoBehaviour
{
  
    [SerializeField]
    private Image overlayTop;
    [SerializeField]
    private Image overlayBottom;
    [SerializeField]
    private GameObject prefabEffectGem;
    [SerializeField]
    private GameObject parentEffect;
    private UIEffectCoinGem uiEffectCoinGem;

	/// <summary>
	/// Only an Awake that finds Instance null takes the slot. Unity's overloaded null check treats
	/// a destroyed instance as null, so a new scene's copy can take over.
	/// </summary>
	public static UIStarterPack Instance = null;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        overlayBottom.gameObject.SetActive(false);
    }

    #region ACTION

    public void OnPlayEffect(int coin, int gem)
    {
        overlayBottom.gameObject.SetActive(true);
        GameConstan.OnSetAlpha(overlayBottom, 0);
        overlayBottom.DOFade(0.8f,1.0f).SetUpdate(true).OnComplete(()=>
            {
                             OnCreateEffectGem(coin, gem);
            });
    
    }

    public void onSetAlphaPlay()
    {
        overlayBottom.DOFade(0, 0.5f).SetUpdate(true).OnComplete(()=>
            {
            });

        overlayTop.DOFade(0, 0.5f).SetUpdate(true).OnComplete(()=>
            {

            });
    }

    /// <summary>
    /// Waits one second, fades the top overlay to 0.8 alpha over half a second, then hides it and
    /// closes the starter pack through StarterPackControler.
    /// </summary>
    public void onSetAlphaCompleted()
    {
        overlayTop.DOFade(0.8f, 0.5f).SetDelay(1.0f).SetUpdate(true).OnComplete(()=>
            {
                overlayTop.gameObject.SetActive(false);
                StarterPackControler.intance.closeStarterPack();
            });
    }

    private void OnCreateEffectGem(int coin, int gem = 0)
    {
        GameObject effect = null;

        effect = (GameObject)Instantiate(prefabEffectGem, Vector3.one, Quaternion.identity, parentEffect.transform);
        uiEffectCoinGem = effect.GetComponent<UIEffectCoinGem>();
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = Vector3.zero;
        uiEffectCoinGem.onSetText(coin, gem);
    }

    /// <summary>
    /// The map scene takes priority. The upgrade music plays only when no MapController exists.
    /// </summary>
    public void DesestroyEffect()
    {
        if (MapController.instance != null)
        {
            TopBarMap.instance.updateCoinGem();
            if (!MapController.instance.audioMap.isPlaying)
            {
                MapController.instance.audioMap.UnPause();
            }
        }
        else if (UpgradeManage.intance != null)
        {
            UpgradeManage.intance.OnPlayUpgradeBGSound();
        }
        if (GameManage.instance != null)
        {
            GameManage.instance.OnSetActiveTopbarMap(false);
        }
        if (Instance != null)
        {
            Instance.onSetAlphaCompleted();
        }
        if (UICameraHandle.Instance != null)
        {
            UICameraHandle.Instance.OnSetSizeCamera(false);
        }
        // parentEffect needs at least one child, and its first child is destroyed. With one spawn,
        // that child is the effect OnCreateEffectGem made.
        Destroy(parentEffect.transform.GetChild(0).gameObject);
        overlayBottom.gameObject.SetActive(false);
    }
    #endregion
}
