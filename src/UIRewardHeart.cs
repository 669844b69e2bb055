/*
 * Shows the extra-life reward. When the scale-in ends, it adds one heart and spawns a floating
 * "+1" effect under parentEffect. If the player had run out of hearts, it tells BuyHeart to show
 * the stored level and clears the flag, so that happens once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIRewardHeart : MonoBehaviour
{
    public GameObject prefabRewardHeart;
    public Button btnOK;
    public Transform parentEffect;

    void OnEnable()
    {
        SoundManager.instance.SoundButtonClick();
        LeanTween.scale(this.gameObject, Vector3.one, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
        {
            GameConstan.AddHeart(1);
			OnPlayRewardEffect(1,0);
        });

        if (GameConstan.whenNoheart)
        {
            BuyHeart.intance.showLevel(GameConstan.LevelUnlockWhenNoHeart);
            GameConstan.whenNoheart = false;
        }
    }

    void Start()
    {
        onSettingButtons();
    }

    void onSettingButtons()
    {
        btnOK.onClick.AddListener(onClickCloseButton);
    }

    void onClickCloseButton()
    {
        LeanTween.scale(this.gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

	/// <summary>
	/// The prefab is driven by UIRewardIAP. With coin 1 and gem 0, it shows only its coin slot
	/// reading "+1", shifted to x 100, and rises to y 100 before fading.
	/// </summary>
	void OnPlayRewardEffect(int coin,int gem = 0)
	{
		GameObject coinDrop = null;
		UIRewardIAP uiRewardDrop;

        coinDrop = Instantiate(prefabRewardHeart, Vector3.one,Quaternion.identity, parentEffect);
		uiRewardDrop = coinDrop.GetComponent<UIRewardIAP>();
		coinDrop.transform.localPosition = Vector3.zero;
		coinDrop.transform.localScale = Vector3.one;
		uiRewardDrop.yPosition = 100;
		uiRewardDrop.onSetData(coin,gem);

	}
		
}
