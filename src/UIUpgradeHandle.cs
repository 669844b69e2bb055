/*
 * Runs the upgrade screen's shared UI. It keeps a single instance and builds the shop from a
 * prefab one frame after Start, leaving it hidden. It also offers calls to open the shop on a tab,
 * show a no-internet panel, and load a scene behind a loading screen. Each spawned panel is
 * parented to canvasParent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using GameSupport;

public class UIUpgradeHandle : MonoBehaviour
{

    #region Properties

    [SerializeField]
    GameObject canvasParent;
    [SerializeField]
    GameObject prefabLoading;
    [SerializeField]
    GameObject prefabIAPScreen;
    [SerializeField]
    public GameObject prefabNoInternet;
    [HideInInspector]
    public ShopManager shopManager;
    public GameObject FxUpgradeItem;
    public SetInforUpgradeControl upgradeControl;
    public UIPopupNotEnough uiPopupNotEnough;
    public string TableUpgrade = string.Empty;

    #endregion

    #region Singleton

    public static UIUpgradeHandle Instance
    {
        get;
        private set;
    }

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// A second copy destroys its own GameObject, so the first one keeps serving Instance.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        StartCoroutine(OnInitData());
    }

    #endregion

    #region Action
    public void OnLoadSceneAsync(int sceneID)
    {
        StartCoroutine(IELoadScene(sceneID));
    }

    /// <summary>
    /// Waits one frame, then spawns the loading screen and lets its LoadingAnimation child load the
    /// scene.
    /// </summary>
    IEnumerator IELoadScene(int sceneID)
    {
        yield return null;
        GameObject loading = Instantiate(prefabLoading);
        // Assigning transform.parent keeps the world position and scale, which is why the local
        // values are reset right after.
        loading.transform.parent = canvasParent.transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;
        LoadingAnimation _loadingAnimation = loading.GetComponentInChildren<LoadingAnimation>();
        _loadingAnimation.LoadNextScene(sceneID);
    }

    #endregion

    #region Function
    /// <summary>
    /// OnShowShop depends on this having run, because shopManager is unset until the shop is built
    /// after the first frame ends.
    /// </summary>
    private IEnumerator OnInitData()
    {
        yield return new WaitForEndOfFrame();
        OnInitShop();
    }
		
    void OnInitShop()
    {
        GameObject iap = Instantiate(prefabIAPScreen);
        shopManager = iap.GetComponent<ShopManager>();
        iap.transform.parent = canvasParent.transform;
        iap.transform.localPosition = new Vector3(0, 0, 0);
        // The shop starts inactive at zero scale. OnShowShop activates it, selects the tab and
        // refreshes its info.
        iap.transform.localScale = new Vector3(0, 0, 0);
        iap.SetActive(false);
    }

    public void OnShowShop(IAP_TAB tabIAP, Action callBack = null)
    {
        shopManager.gameObject.SetActive(true);
        shopManager.SetActiveLayout(tabIAP);
        shopManager.ActiveShop();
        shopManager.iapInfo.SetData();
        if (callBack != null)
        {
            callBack();
        }
    }

    public void OnShowNoInternet()
    {
        GameObject noInternet = Instantiate(prefabNoInternet);
        noInternet.transform.parent = canvasParent.transform;
        noInternet.transform.localPosition = new Vector3(0, 0, 0);
        noInternet.transform.localScale = new Vector3(1, 1, 1);
    }

    #endregion



}
