/*
 * Plays the purchase reward effect in timed stages: the box scales in over 0.5 s and opens 3 s
 * later. After 3 s more, the gem and coin groups fly to the top bar and the box animation freezes.
 * When the gems arrive, a UIRewardIAP shows the amounts. The effect hides 1.5 s later, and 2 s
 * after that music resumes and the object destroys itself. Every stage ignores Time.timeScale, and
 * GameSupportUI.playingEffectIAP stays true throughout.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;

public class UIEffectCoinGem : MonoBehaviour
{

    public GameObject volcanoParticle, volcanoParticle2, volcanoParticle3, prefabReward, gemEffectParent, coinEffectParent;
    int gem, coin;
    public Text txtGemQuantity, txtCoinQuantity;
    public SkeletonAnimation animationBox, animationGem, animationCoin;
    Tween tween;

    public bool isComplete { get; private set; }

    void Start()
    {
        GameSupport.GameSupportUI.playingEffectIAP = true;
        isComplete = false;

        transform.localScale = Vector3.zero;

        this.transform.DOScale(Vector3.one, 0.5f).SetUpdate(true).OnComplete(() =>
       {
           DOVirtual.DelayedCall(3, () =>
           {
               OnPlayEffectIAP();
           }, true);
       });

        // Pauses the first music source found. onEnableMapSound checks the same three in the same
        // order, so the same one resumes.
        if (MapController.instance)
        {
            if (MapController.instance.audioMap.isPlaying)
            {
                MapController.instance.audioMap.Pause();
            }
        }
        else if (UpgradeManage.intance)
        {
            UpgradeManage.intance.OnPauseUpgradeBGSound();
        }
        else if (BackgroudMusic.Intance)
        {
            BackgroudMusic.Intance.PauseMusic();
        }

        // OnSetSizeCamera(true) here is paired with OnSetSizeCamera(false) in OnHideAnimation.
        if (UICameraHandle.Instance)
        {
            UICameraHandle.Instance.OnSetSizeCamera(true);
        }
    }

    /// <summary>
    /// Spine skeletons normally advance by scaled time. While the game is paused, they are stepped
    /// by hand with unscaled time so they keep animating.
    /// </summary>
    void Update()
    {
        if (Time.timeScale == 0)
        {
            animationBox.Update(Time.unscaledDeltaTime);
            animationGem.Update(Time.unscaledDeltaTime);
            animationCoin.Update(Time.unscaledDeltaTime);
        }
    }
    DG.Tweening.TweenCallback OnPlayEffectIAP()
    {
        SoundManager.instance.Sound_OpenBoxIAP();

        volcanoParticle.SetActive(true);

        // Both calls fire 3 s after the box opens. One flies the rewards out, and the other
        // freezes the box animation by setting its timeScale to 0.
        DOVirtual.DelayedCall(3, () =>
        {
            IEOnDeactiveBoxEffect();
        }, true);
        DOVirtual.DelayedCall(3, () =>
        {
            OnPauseAnimationBox();
        }, true);
        return null;
    }

    void OnDeactiveBoxEffect(System.Action callBack = null)
    {
        if (GameManage.instance)
        {
            GameManage.instance.OnSetActiveTopbarMap(false);
        }

        animationBox.gameObject.SetActive(false);
        volcanoParticle.SetActive(false);
        txtGemQuantity.gameObject.SetActive(false);
        txtCoinQuantity.gameObject.SetActive(false);
        volcanoParticle2.SetActive(true);
        volcanoParticle3.SetActive(true);

        // Both groups take 1.5 s. Only the gem group's arrival spawns the amount display, which
        // shows coins and gems together.
        gemEffectParent.transform.DOMove(TopBarMap.instance.imgGem.transform.position, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            OnCreateGemQuantity();

            if (callBack != null)
                callBack();
        });
        coinEffectParent.transform.DOMove(TopBarMap.instance.imgCoin.transform.position, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            if (callBack != null)
                callBack();
        });

        if (UIIAPHandle.Instance)
        {
            UIIAPHandle.Instance.onSetAlphaPlay();
        }
        else if (UIStarterPack.Instance)
        {
            UIStarterPack.Instance.onSetAlphaPlay();
        }
    }

    DG.Tweening.TweenCallback IEOnDeactiveBoxEffect()
    {
        OnDeactiveBoxEffect();
        return null;
    }

    void OnPauseAnimationBox()
    {
        animationBox.timeScale = 0;
    }

    void OnCreateGemQuantity(System.Action callBack = null)
    {
        UIRewardIAP uiRewardIAP;
        GameObject instance = null;
        // The display is parented to the gem group, which now sits on the top bar's gem icon. Its
        // local position and scale are reset after instantiating.
        instance = Instantiate(prefabReward, Vector3.one, Quaternion.identity, gemEffectParent.transform);
        uiRewardIAP = instance.GetComponent<UIRewardIAP>();
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;

        uiRewardIAP.yPosition = 10;
        uiRewardIAP.onSetData(coin, gem);

        if (callBack != null)
        {
            callBack();
        }

        DOVirtual.DelayedCall(1.5f, () =>
        {
            OnHideAnimation();
        }, true);
    }

    DG.Tweening.TweenCallback OnHideAnimation()
    {

        if (UICameraHandle.Instance)
        {
            UICameraHandle.Instance.OnSetSizeCamera(false);
        }

        if (UIIAPHandle.Instance)
        {
            UIIAPHandle.Instance.onSetAlphaCompleted();
        }
        else if (UIStarterPack.Instance)
        {
            UIStarterPack.Instance.onSetAlphaCompleted();
        }

        SoundManager.instance.Sound_Complete_IAP();
        TopBarMap.instance.updateCoinGem();
        DOVirtual.DelayedCall(2, () =>
        {
            onEnableMapSound();

        }, true);

        // Deactivating does not cancel the 2 s call above, because DOTween timers do not depend on
        // the object being active. onEnableMapSound finishes the cleanup.
        this.gameObject.SetActive(false);
        return null;
    }

    void onEnableMapSound()
    {
        if (GameManage.instance)
        {
            GameManage.instance.OnSetActiveTopbarMap(false);
        }

        if (MapController.instance)
        {
            if (!MapController.instance.audioMap.isPlaying)
            {
                MapController.instance.audioMap.UnPause();
            }
        }
        else if (UpgradeManage.intance)
        {
            UpgradeManage.intance.OnPlayUpgradeBGSound();
        }
        else if (BackgroudMusic.Intance)
        {
            BackgroudMusic.Intance.PlayMusic();
        }

        TopBarMap.isUpdateTopBar = true;
        IAPItem.CheckShowIapAfter();
        Destroy(this.gameObject);
        GameSupport.GameSupportUI.playingEffectIAP = false;
    }

    /// <summary>
    /// Stores the amounts for OnCreateGemQuantity and shows them on the box labels, which
    /// OnDeactiveBoxEffect hides when the rewards fly.
    /// </summary>
    public void onSetText(int coins, int gems)
    {
        gem = gems;
        coin = coins;
        txtGemQuantity.text = string.Empty + gem;
        txtCoinQuantity.text = string.Empty + coin;
    }
}
