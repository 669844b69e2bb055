/*
 * Scene-level UI entry point that keeps a single instance and builds the shop screen once. It
 * exposes calls to open the shop, to show a loading screen for a scene change and to show a
 * no-internet popup. The shop is instantiated hidden at the end of the first frame and is reused
 * by every OnShowShop call.
 */
using GameSupport;
using System.Collections;
using UnityEngine;

public class UIGamePlayHandle : MonoBehaviour
{
    public GameObject canvasParent;
    public GameObject canvasIAPScreen;
    [Header("Prefab")]
    public GameObject prefabLoading;
    public GameObject prefabIAPScreen;
    public GameObject prefabNoInternet;
    public GameObject PopupConfirmIAP;
    [HideInInspector]
    public ShopManager shopManager;
    public GameObject Combo;

    public static UIGamePlayHandle Instance { get; private set; }

    /// <summary>
    /// The first instance wins; any later copy destroys its whole GameObject.
    /// </summary>
    private void Awake()
    {
        // if the singleton hasn't been initialized yet
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(OnInitData());
    }

    public void OnLoadSceneAsync(int sceneID)
    {
        IELoadScene(sceneID);
    }
    void IELoadScene(int sceneID)
    {
        GameObject obj = Instantiate(prefabLoading);
        // Assigning parent keeps the world transform, which is why the local position and scale
        // are reset right after.
        obj.transform.parent = canvasParent.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        LoadingAnimation loadingAnimation = obj.GetComponentInChildren<LoadingAnimation>();
        loadingAnimation.LoadNextScene(sceneID);
    }
    IEnumerator OnInitData()
    {
        // Waits for the end of the frame before building the shop; shopManager stays null until
        // then, so OnShowShop needs this to have finished.
        yield return new WaitForEndOfFrame();
        OnInitShop();
    }
    void OnInitShop()
    {
        GameObject obj = Instantiate(prefabIAPScreen);
        shopManager = obj.GetComponent<ShopManager>();
        obj.transform.parent = canvasIAPScreen.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        // Built at zero scale and inactive; OnShowShop reactivates and configures it.
        obj.transform.localScale = new Vector3(0, 0, 0);
        obj.SetActive(false);
    }
    public void OnShowShop(IAP_TAB tabIAP, System.Action callBack = null)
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
        GameObject obj = Instantiate(prefabNoInternet);
        obj.transform.parent = canvasParent.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = new Vector3(1, 1, 1);
    }
}
