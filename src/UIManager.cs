/*
 * Persistent singleton that instantiates popup prefabs and tracks them in a name-keyed pool. Each
 * Create method instantiates its prefab under the given parent, activates it and registers it
 * under a fixed key. Only the first object per key is kept, so later popups of the same kind are
 * not tracked. DeleteUIPopupPool and ClearAllUIPopup destroy tracked objects, and the gift box and
 * loading indicator route their close callbacks through them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : SingletonPersistent<UIManager> {

    public GameObject     uiMessageBox;
    public GameObject     uiEffectHandle;
    public GameObject     uiLoadIndicator;
    public GameObject     uiEmailBox;
    public GameObject     uiLogin;
    public GameObject     uiShop;


    /// <summary>
    /// Maps each popup kind to its first still-registered object; an entry is removed only by
    /// DeleteUIPopupPool or ClearAllUIPopup.
    /// </summary>
    private Dictionary<string, GameObject> uiPool = new Dictionary<string, GameObject>();

    void Awake()
    {
        // Calls SingletonPersistent's Awake so that its logic is not skipped by this declaration.
        base.Awake();        
    }

    #region Handle UI Effect Giftbox
    public void CreateGiftBoxAutoDestroy(Transform parent, ModelReward modelReward, int orderInLayer, Action onClaim, Action onInit = null, bool autoOpening = false, Vector3 position = default(Vector3))
    {
        // Runs the caller's claim action, then destroys whatever object is registered under the
        // gift box key, which is the first gift box still pooled.
        Action onClame = delegate
        {
            if (onClaim != null)
            {
                onClaim();              
            }           
            DeleteUIPopupPool("UI_Effect_Handle", null);
        };

        // When the caller omits position, it defaults to Vector3.zero.
        var uiEffect = CreateGiftBox(parent, position);
        uiEffect.callBackClaim = onClame;
        uiEffect.OnStartEffect(modelReward, orderInLayer, onInit, autoOpening);
    }

    public UIEffectHandle CreateGiftBox(Transform parent, Vector3 position)
    {
        var obj = GameObject_Instantiate.Instantiate(uiEffectHandle, parent, position, Vector3.one);
        var uiEffectHanle = obj.GetComponent<UIEffectHandle>();
        uiEffectHanle.gameObject.SetActive(true);
        // If another gift box is already registered, this one is not added to the pool.
        AddUIPopupPool("UI_Effect_Handle", obj);
        return uiEffectHanle;
    }
    #endregion

    #region Handle UI Email Reward
    public EmailController CreateUIEmailBox(Transform parent)
    {
        var obj = GameObject_Instantiate.Instantiate(uiEmailBox, parent, Vector3.zero, Vector3.one);
        var uiEmail = obj.GetComponent<EmailController>();
        obj.gameObject.SetActive(true);
        AddUIPopupPool("UI_Email", obj);
        return uiEmail;
    }
    #endregion

    #region Handle UI Message Box
    public UIMessageBox CreateUIMsgBox(Transform parent)
    {
        var obj = GameObject_Instantiate.Instantiate(uiMessageBox, parent, Vector3.zero, Vector3.one);
        var uIEMessageBox = obj.GetComponent<UIMessageBox>();
        obj.gameObject.SetActive(true);
        AddUIPopupPool("UI_Message_Box", obj);
        return uIEMessageBox;
    }
    #endregion

    #region Handle UI Login
    public UILoginController CreateUILogin(Transform parent, int orderInLayer, Action callBack)
    {
        var obj = GameObject_Instantiate.Instantiate(uiLogin, parent, Vector3.zero, Vector3.one);
        var uILoginController = obj.GetComponent<UILoginController>();
        uILoginController.Init(orderInLayer, callBack);
        obj.gameObject.SetActive(true);
        AddUIPopupPool("UI_Login", obj);
        return uILoginController;
    }
    #endregion

    #region Handle UI Loading Indicator
    public UILoadingIndicator CreateLoadIndicator(Transform parent, int orderInLayer, Action callBack = null)
    {
        var obj = GameObject_Instantiate.Instantiate(uiLoadIndicator, parent, Vector3.zero, Vector3.one);
        var _uiloadIndicator = obj.GetComponent<UILoadingIndicator>();
        _uiloadIndicator.Init(orderInLayer, delegate
        {
            if (callBack != null)
            {
                callBack();
            }
            // An indicator whose pool key is held by another indicator destroys only itself.
            // Passing its own object lets it still be destroyed when the key is missing.
            GameObject pooledIndicator;
            if (uiPool.TryGetValue("UI_Load_Indicator", out pooledIndicator) && pooledIndicator != _uiloadIndicator.gameObject)
            {
                Destroy(_uiloadIndicator.gameObject);
            }
            else
            {
                HideLoadIndicator(_uiloadIndicator.gameObject);
            }
        });
        obj.gameObject.SetActive(true);
        AddUIPopupPool("UI_Load_Indicator", obj);
        return _uiloadIndicator;
    }
    public void HideLoadIndicator(GameObject obj = null)
    {
        // With no argument this destroys the registered indicator; when obj is passed, obj is
        // destroyed only if the key is absent.
        DeleteUIPopupPool("UI_Load_Indicator", obj);
    }
    #endregion

    #region UI Group pool
    private void AddUIPopupPool(string name, GameObject ui)
    {
        if (!uiPool.ContainsKey(name))
        {
            uiPool.Add(name, ui);
        }
    }

    /// <summary>
    /// When the key is present, the pooled object is destroyed and obj is ignored; obj is destroyed
    /// only when the key is absent. A null pooled value, such as an object Unity has already
    /// destroyed, is simply removed.
    /// </summary>
    public void DeleteUIPopupPool(string uiName, GameObject obj = null)
    {
        if (uiPool.ContainsKey(uiName))
        {
            var objDelete = uiPool[uiName];
            uiPool.Remove(uiName);
            if (objDelete != null)
            {
                Destroy(objDelete);
            }
        }
        else if (obj != null)
        {
            Destroy(obj);
        }
    }

    public void ClearAllUIPopup()
    {
        // Destroyed objects compare equal to null in Unity, so entries that are already gone are
        // skipped before the pool is emptied.
        foreach (var item in uiPool)
        {
            if (item.Value != null)
            {
                Destroy(item.Value);
            }
        }
        uiPool.Clear();
    }
    #endregion
}
