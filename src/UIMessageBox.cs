/*
 * Shows a modal message box with a message and up to two labelled choices. It pops in with a
 * two-stage scale and scales out when any button is pressed. Init wires the caller's optional
 * callbacks onto the buttons, and every button also runs OnClose, which returns the box to the UI
 * manager's pool. The tweens use unscaled time, so the box still animates while the game is
 * paused.
 */
using UnityEngine;
using DG.Tweening;
using GameSupport;
using UnityEngine.UI;
using System;

public class UIMessageBox : MonoBehaviour
{
    public GameObject panelObject;
    public Image imgBlack;
    public Button btnYes;
    public Button btnNo;
    public Button btnClose;
    public Text txtMessage;
    public Text txtYes;
    public Text txtNo;
    public Canvas canvas;
    bool closeDestroy = false;

    /// <summary>
    /// Holds the text and callbacks for one showing. An empty or null label hides its button. A
    /// null callback leaves that button with only its close behaviour.
    /// </summary>
    public class MsgBoxData
    {
        public string msg;
        public string txtYes;
        public string txtNo;
        public Action chooseYes;
        public Action chooseNo;
        public Action chooseClose;
    }

    void OnEnable()
    {
        transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
        SoundManager.instance.SoundButtonClick();
    }

    void Start()
    {
        btnClose.onClick.AddListener(OnClose);
        btnYes.onClick.AddListener(OnClose);
        btnNo.onClick.AddListener(OnClose);
    }

    /// <summary>
    /// The callbacks are added next to the close listener from Start, so one press runs both the
    /// caller's action and the close animation. orderInLayer becomes the canvas sorting order, so
    /// the box draws above canvases with a lower order.
    /// </summary>
    public void Init(MsgBoxData msgBoxData, bool closeDestroy, int orderInLayer)
    {
        this.closeDestroy = closeDestroy;
        canvas.sortingOrder = orderInLayer;
        txtMessage.text = msgBoxData.msg;
        if (msgBoxData.chooseYes != null)
        {
            btnYes.onClick.AddListener(() => { msgBoxData.chooseYes(); });
        }
        if (msgBoxData.chooseNo != null)
        {
            btnNo.onClick.AddListener(() => { msgBoxData.chooseNo(); });
        }
        if (msgBoxData.chooseClose != null)
        {
            btnClose.onClick.AddListener(() => { msgBoxData.chooseClose(); });
        }
        //set active button

        if (string.IsNullOrEmpty(msgBoxData.txtYes))
        {
            btnYes.gameObject.SetActive(false);
        }
        else {
            btnYes.gameObject.SetActive(true);
            txtYes.text = msgBoxData.txtYes;
        }

        if (string.IsNullOrEmpty(msgBoxData.txtNo))
        {
            btnNo.gameObject.SetActive(false);
        }
        else {
            btnNo.gameObject.SetActive(true);
            txtNo.text = msgBoxData.txtNo;
        }
    }

    /// <summary>
    /// Scales the whole box to the shared end scale, then hands it back to the pool under
    /// "UI_Message_Box".
    /// </summary>
    public void OnClose()
    {
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            SingletonPersistent<UIManager>.Instance.DeleteUIPopupPool("UI_Message_Box", null);
        });
        SoundManager.instance.SoundButtonClosed();
    }
}
