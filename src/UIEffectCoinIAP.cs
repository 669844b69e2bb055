/*
 * Plays the coin purchase reward sequence on unscaled time, so it keeps running while the game is
 * paused. Start raises the shared GameSupportUI.playingEffectIAP flag, pauses whichever background
 * music is present and scales the popup in. A chain of DOTween delayed calls then opens the box,
 * flies the reward group to the top bar's coin icon and spawns a reward popup. The chain then
 * fades out, restores the music and destroys the object. UIIAPHandle creates it and calls
 * onSetText before Start runs, and the chain calls back into UIIAPHandle to fade its overlays.
 */
using DG.Tweening;
using GameSupport;
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIEffectCoinIAP : MonoBehaviour
{
    public GameObject volcanoParticle;
    public GameObject volcanoParticle2;
    public GameObject prefabReward;

    public Text txtGemQuantity;
    public GameObject gemEffectParent;
    public SkeletonAnimation animationBox, animationGem;
    private AudioSource audioSource;

    /// <summary>
    /// Holds the amount that is shown and rewarded; UIIAPHandle stores the purchased coin count
    /// here through onSetText, whatever the field's name.
    /// </summary>
    int gem;

    void Start()
    {
        GameSupport.GameSupportUI.playingEffectIAP = true;
        audioSource = GetComponent<AudioSource>();
        transform.localScale = Vector3.zero;
        // Timeline from Start, all on unscaled time: the scale-in ends at 0.5 s and
        // OnPlayEffectIAP runs at 1.5 s. The box is hidden and paused at 4.5 s, the reward spawns
        // at 6 s, OnHideAnimation runs at 7.5 s and cleanup at 9.5 s. SetUpdate(true) keeps each
        // step running while Time.timeScale is 0.
        transform.DOScale(Vector3.one, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            DOVirtual.DelayedCall(1, () =>
            {
                OnPlayEffectIAP();
            }).SetUpdate(true);
        });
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
        // While the game clock is stopped, both skeletons are stepped by hand with the real frame
        // time so the box and gem keep animating.
        if (Time.timeScale == 0)
        {
            animationBox.Update(Time.unscaledDeltaTime);
            animationGem.Update(Time.unscaledDeltaTime);
        }
    }

    TweenCallback OnPlayEffectIAP()
    {
        SoundManager.instance.Sound_OpenBoxIAP();
        volcanoParticle.SetActive(true);
        // These are two separate 3 s calls: one hides the box and starts the flight, and the other
        // freezes the box animation on its current frame.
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

        // Moves the reward group to the coin icon's world position over 1.5 s; the reward popup is
        // spawned only when the move completes.
        gemEffectParent.transform.DOMove(TopBarMap.instance.imgCoin.transform.position, 1.5f).SetUpdate(true).OnComplete(() =>
        {
            OnCreateGemQuantity(null);

            if(callBack!=null)
            {
                callBack();
            }
        });        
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
        // The popup is parented to the moved group and reset to its local origin, so it appears at
        // the coin icon.
        obj = Instantiate(prefabReward, Vector3.one, Quaternion.identity, gemEffectParent.transform);

        uiRewardIAP = obj.GetComponent<UIRewardIAP>();
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        uiRewardIAP.yPosition = 10;
        // Here the amount goes in the first argument; UIEffectGem passes it in the second.
        uiRewardIAP.onSetData((int)gem, 0);

        if(callBack!=null)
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

        // Only deactivates the object; the DOTween call scheduled above is not tied to it, so
        // onEnableMapSound still runs 2 s later.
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
        // Destroy takes effect at the end of the frame, so the flag reset and CheckShowIapAfter
        // below still run.
        Destroy(gameObject);
        GameSupport.GameSupportUI.playingEffectIAP = false;
        IAPItem.CheckShowIapAfter();
        return null;
    }

    public void onSetText(int gems)
    {
        gem = gems;
        // Example: onSetText(250) stores 250 and shows "250".
        txtGemQuantity.text = string.Empty + gem;
    }
}
