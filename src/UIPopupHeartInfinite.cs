/*
 * Shows the unlimited-lives popup, which pops in like the other dialogs. While it is enabled, it
 * copies the map top bar's countdown text into its label every half second. Enabling it also
 * resets the shop's pending purchase type to NONE, and closing it scales it out and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class UIPopupHeartInfinite : MonoBehaviour
{
    public Text txtTime;
    public Image imgBlack;
    public GameObject panelObject;
    void OnEnable()
    {
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });

        InvokeRepeating("OnCountDown",0,0.5f);

        ShopManager.iapBuyType = IAP_BUY_TYPE.NONE;
    }

    void OnCountDown()
    {
        // When there is no map top bar, the label keeps its last text.
        if (TopBarMap.instance)
        {
            txtTime.text = TopBarMap.instance.count;
        }
    }

    public void ClosePopup()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });

        SoundManager.instance.SoundButtonClosed();
    }
}
