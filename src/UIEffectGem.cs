/*
 * Plays the gem purchase reward sequence. It follows the same unscaled DOTween timeline as
 * UIEffectCoinIAP, but flies to the top bar's gem icon and passes the amount as the second reward
 * value. UIIAPHandle creates it and sets the amount through onSetText. Start raises
 * GameSupportUI.playingEffectIAP, and the chain fades UIIAPHandle's overlays through
 * onSetAlphaPlay and onSetAlphaCompleted. About 9.5 s after Start, onEnableMapSound clears the
 * flag, restores the music and destroys the object.
 */
using DG.Tweening;
using GameSupport;
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIEffectGem : MonoBehaviour
{
    public GameObject volcanoParticle;
    public GameObject volcanoParticle2;
    public GameObject prefabReward;

    public Text txtGemQuantity;
    public GameObject gemEffectParent;
    public SkeletonAnimation animationBox, animationGem;
    private AudioSource audioSource;

    /// <summary>
    /// Gem count set by onSetText before the sequence starts; it is read again when the reward
    /// popup is built.
    /// </summary>
    int gem;

    void Start()
    {
        GameSupport.GameSupportUI.playingEffectIAP = true;
        audioSource = GetComponent<AudioSource>();
        transform.localScale = Vector3.zero;
        // A 0.5 s scale-in plus a 1 s delay means the box opens 1.5 s after Start. SetUpdate(true)
        // puts every step on unscaled time, so the sequence plays while the game is paused.
        transform.DOScale(Vector3.one, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            DOVirtual.DelayedCall(1, () =>
            {
                OnPlayEffectIAP();
            }).SetUpdate(true);
        });
        // Whichever music source is found first gets paused. onEnableMapSound resumes it.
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

        if (UICameraHandle.Instance)
        {
            UICameraHandle.Instance.OnSetSizeCamera(true);
        }
    }

    private void Update()
    {
        // Only the box skeleton is stepped by hand while Time.timeScale is 0; animationGem is left
        // to its own update.
        if (Time.timeScale == 0)
        {
            animationBox.Update(Time.unscaledDeltaTime);
        }
    }

    TweenCallback OnPlayEffectIAP()
    {
        SoundManager.instance.Sound_OpenBoxIAP();
        volcanoParticle.SetActive(true);
        // Both calls share the 3 s delay: one starts the fly-out, and the other freezes the box's
        // Spine playback by setting its timeScale to 0.
        DOVirtual.DelayedCall(3, () =>
        {
            IEOnDeactiveBoxEffect();
        }).SetUpdate(true);
        DOVirtual.DelayedCall(3, () =>
        {
            OnPauseAnimationBox();
        }).SetUpdate(true);

        return null;
    }

    #region Hide Box Open Effect
    void OnDeactiveBoxEffect(Action callBack = null)
    {
        if (GameManage.instance)
        {
            GameManage.instance.OnSetActiveTopbarMap(false);
        }
        animationBox.gameObject.SetActive(false);
        volcanoParticle.SetActive(false);
        txtGemQuantity.gameObject.SetActive(false);
        //start effect
        volcanoParticle2.SetActive(true);
        // The 1.5 s move to the gem icon ends about 6 s after Start, and only then is
        // OnCreateGemQuantity called.
        gemEffectParent.transform.DOMove(TopBarMap.instance.imgGem.transform.position, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            OnCreateGemQuantity(null);
            if (callBack != null)
            {
                callBack();
            }
        });
        // Fades both overlays out so that the flight is visible.
        UIIAPHandle.Instance.onSetAlphaPlay();
    }

    TweenCallback IEOnDeactiveBoxEffect()
    {
        OnDeactiveBoxEffect();
        return null;
    }
    #endregion
    #region Pause Box Open Effect
    private void OnPauseAnimationBox()
    {
        animationBox.timeScale = 0f;
    }
    #endregion
    #region Create Gem Quantity
    void OnCreateGemQuantity(Action callBack = null)
    {
        UIRewardIAP uiRewardIAP;
        GameObject obj = null;
        obj = Instantiate(prefabReward, Vector3.one, Quaternion.identity, gemEffectParent.transform);

        uiRewardIAP = obj.GetComponent<UIRewardIAP>();
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        uiRewardIAP.yPosition = 10;
        // Example: with gem 50 this calls onSetData(0, 50).
        uiRewardIAP.onSetData(0, (int)gem);

        if (callBack != null)
        {
            callBack.Invoke();
        }

        DOVirtual.DelayedCall(1.5f, () =>
        {
            OnHideAnimation();
        }).SetUpdate(true);
    }
    #endregion
    #region Hide Animation
    TweenCallback OnHideAnimation()
    {
        if (UICameraHandle.Instance)
        {
            UICameraHandle.Instance.OnSetSizeCamera(false);
        }
        UIIAPHandle.Instance.onSetAlphaCompleted();
        SoundManager.instance.Sound_Complete_IAP();
        TopBarMap.instance.updateCoinGem();

        DOVirtual.DelayedCall(2, () =>
        {
            onEnableMapSound();
        }).SetUpdate(true);

        // Deactivating does not stop the DOTween call scheduled just above, so cleanup still
        // happens 2 s later.
        gameObject.SetActive(false);
        return null;
    }
    #endregion

    TweenCallback onEnableMapSound()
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
        // Destroy is deferred to the end of the frame, so CheckShowIapAfter and the flag reset
        // still execute.
        Destroy(gameObject);
        IAPItem.CheckShowIapAfter();
        GameSupport.GameSupportUI.playingEffectIAP = false;
        return null;
    }

    public void onSetText(int gems)
    {
        gem = gems;
        // Concatenating with string.Empty turns the number into text, so 40 becomes "40".
        txtGemQuantity.text = string.Empty + gem;
    }
}
