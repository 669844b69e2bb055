/*
 * Shows why an endless run failed. On enable it picks an icon and localized text from
 * GameSetting.typeError, reveals the text panel after 0.5 s, pops the icon in after 1.5 s and
 * plays the lose sound. A button handler later hands control to the endless finish popup and hides
 * this screen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameSupport;

public class FxError : MonoBehaviour {

    [SerializeField]
    Image iconError;
    [SerializeField]
    Sprite sprTrash;
    [SerializeField]
    Sprite sprBurn;
    [SerializeField]
    Sprite sprCustomer;

    [SerializeField]
    Text txtError;

    void OnEnable()
    {
        txtError.transform.parent.gameObject.SetActive(false);
        iconError.gameObject.SetActive(false);

        // A typeError other than these three leaves the sprite and text from the previous showing.
        if (GameSetting.typeError == GameSetting.TypeError.NoBurn)
        {
            iconError.sprite = sprBurn;
            txtError.text = LocalizationText.GetText("ui_216");
        }
        else if (GameSetting.typeError == GameSetting.TypeError.NoCusLeave)
        {
            iconError.sprite = sprCustomer;
            txtError.text = LocalizationText.GetText("ui_215");
        }
        else if (GameSetting.typeError == GameSetting.TypeError.NoTrash)
        {
            iconError.sprite = sprTrash;
            txtError.text = LocalizationText.GetText("ui_217");
        }

        // Best fit is turned off only for JA and CN.
        if (LocalizationText.GetLanguage() == "JA" || LocalizationText.GetLanguage() == "CN")
        {
            txtError.resizeTextForBestFit = false;
        }
        else
        {
            txtError.resizeTextForBestFit = true;
        }

        // Both delays run on unscaled time, so they fire while the game is paused. The icon
        // overshoots to 1.2, dips to 0.85 and settles at 1.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            txtError.transform.parent.gameObject.SetActive(true);
        }).SetUpdate(true);

        DOVirtual.DelayedCall(1.5f, () =>
        {
            iconError.gameObject.SetActive(true);
            iconError.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.4f).SetUpdate(true).OnComplete(() =>
            {
                iconError.transform.DOScale(new Vector3(0.85f, 0.85f, 1), 0.3f).SetUpdate(true).OnComplete(() =>
                {
                    iconError.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(() =>
                    {
                    });
                });
            });
        }).SetUpdate(true);

        BackgroudMusic.Intance.Sound_GameLose();
    }

    public void ShowPopupFinishEndless()
    {
        EndlessManager.instance.ShowPopupFinish();

        this.gameObject.SetActive(false);
    }
}
