/*
 * Shows a gift-box reward effect for a ModelReward under this object and removes it once the
 * reward is claimed. Instance is registered in OnEnable, and only by the first object enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIIAPVipHandle : MonoBehaviour {

    public static UIIAPVipHandle Instance = null;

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

    Tween tween;

    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    public void OnPlayEffectGiftBox(ModelReward modelReward)
    {
        // The effect is instantiated as a child and reset to its local origin. It is then started
        // with sorting order 7, no init callback and auto-opening on.
        GameObject obj = Instantiate(prefabUIEffectHandle, transform);
        UIEffectHandle uiEffectHandle = obj.GetComponent<UIEffectHandle>();
        uiEffectHandle.transform.localPosition = Vector3.zero;
        uiEffectHandle.transform.localRotation = Quaternion.identity;
        uiEffectHandle.transform.localScale = Vector3.one;
        uiEffectHandle.gameObject.SetActive(true);
        uiEffectHandle.OnStartEffect(modelReward, 7, null, true);
        
        // Claiming destroys this particular instance directly, instead of going through
        // UIManager's pool.
        uiEffectHandle.callBackClaim = () =>
        {
            Destroy(uiEffectHandle.gameObject);
        };
    }
}
