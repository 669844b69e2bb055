/*
 * Shows the update prompt. On enable the panel pops in over a black background. SetInfor fills the
 * message and decides which buttons appear. The buttons either open the store page or dismiss the
 * prompt and resume loading.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;
public class CheckVersion : MonoBehaviour
{

    public Text txtContent;
    public GameObject btnUpdate, btnLate,panelObject,bgBlack;

    private void OnEnable()
    {
        panelObject.transform.localScale = Vector3.zero;
        bgBlack.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);      
        });
    }
    public void SetInfor(string forceUpdate, string content)
    {
        txtContent.text = content;
        // Only forceUpdate equal to YES hides the later button. Any other value, null included,
        // shows both buttons.
        if (string.Compare(forceUpdate, "YES") == 0)
        {
            btnLate.SetActive(false);
            btnUpdate.SetActive(true);        
        }
        else
        {
            btnLate.SetActive(true);
            btnUpdate.SetActive(true);         
        }
    }
    void Start()
    {
    }

    public void ClickUpdate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenroza.cookit");
    }

    /// <summary>
    /// Dismissing clears EasyDownloaderExample.isUpdate and calls its OnInitData, then plays the
    /// close sound.
    /// </summary>
    public void ClickBtnLate()
    {
        gameObject.SetActive(false);
        bgBlack.SetActive(false);
        EasyDownloaderExample.isUpdate = false;
        EasyDownloaderExample.instance.OnInitData();
        panelObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        SoundManager.instance.SoundButtonClosed();
    }

}
