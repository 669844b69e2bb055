using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The gift box: OnStartEffect pops it in with its reward, then calls onInit; opening it (a tap on the box, or at once with
/// autoOpening) grants the reward (coins, gems, boosts, endless tickets, infinite hearts) and calls
/// callBackClaim.
/// </summary>
public class UIEffectHandle : MonoBehaviour
{
    public Action callBackClaim;
    [SerializeField]
    private Canvas canvas;
    private ModelReward modelReward;
    private bool isOpened;

    public void OnStartEffect(ModelReward modelReward, int orderInLayer, Action onInit, bool autoOpening)
    {
        this.modelReward = modelReward;
        isOpened = false;
        canvas.sortingOrder = orderInLayer;
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, GameSupport.GameSupportUI.timeStart).SetUpdate(true).OnComplete(() =>
        {
            if (onInit != null)
            {
                onInit();
            }
            if (autoOpening)
            {
                OnClickOpen();
            }
        });
    }

    public void OnClickOpen()
    {
        if (isOpened)
        {
            return;
        }
        isOpened = true;
        GameConstan.AddCoin(modelReward.coin, true);
        GameConstan.AddGem(modelReward.whisk, true);
        GameConstan.AddNumberBoostStopTime(modelReward.boostIce);
        GameConstan.AddNumberCupcake(modelReward.boostCake);
        GameConstan.AddNumberBoostServeFast(modelReward.boostServe);
        GameConstan.AddNumberNotFire(modelReward.boostPan);
        GameConstan.AddNumberDoubleCoin(modelReward.boostX2);
        GameConstan.AddNumberFastCook(modelReward.boostTime);
        SupportEndless.AddTicketEndless(modelReward.tickets);
        if (modelReward.infiniteHeart > 0)
        {
            DataSyncUtils.SetString("TIME_INFINITE_HEART", DateTime.Now.AddSeconds(modelReward.infiniteHeart).ToString());
        }
        SoundManager.instance.Sound_Open_Gift();
        if (callBackClaim != null)
        {
            callBackClaim();
        }
    }
}
