/*
 * Shows a what's-new panel. Its label, body and version texts come from PlayerPrefs strings, and
 * each field keeps its scene text when its string is empty. Start marks the current version as
 * seen under "click_what_new" plus the Version string. The panel scales in on enable and hides
 * itself while the tutorial bonus object is active. Closing it scales the whole object out,
 * destroys it and asks MapController to check what's new.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIWhatNews : MonoBehaviour {

	public GameObject panelObject;

    public Text txtLabel;
    public Text txtContent;
    public Text txtVersion;

    public Image imgBlack;
    public Button btnUpdate;
    public Button btnClose;

    void OnEnable()
    {
        this.transform.localScale = Vector3.one;
        panelObject.transform.localScale = Vector3.zero;


        imgBlack.gameObject.SetActive(true);

        panelObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            panelObject.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
        });
    }

    void Start()
    {
    	btnClose.onClick.AddListener(OnClickBtnClose);
        btnUpdate.onClick.AddListener(OnClickBtnSubscribe);

        string ver = PlayerPrefs.GetString("Version");
        // Opening the panel alone marks this version as seen.
        PlayerPrefs.SetInt("click_what_new" + ver, 1);

        OnInitData();
    }

    void Update()
    {
        // Checked every frame, so the panel hides as soon as the tutorial bonus appears.
        if(TutorialBonus.intance != null && TutorialBonus.intance.gameObject.active == true)
        {
            gameObject.SetActive(false) ;
        }
    }

    void OnClickBtnSubscribe()
    {
		// Opens the store page and sets a "click_what_new" flag that has no version suffix.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cookit");
        PlayerPrefs.SetInt("click_what_new", 1);
        PlayerPrefs.Save();
	}

    private void OnInitData()
    {
        // What New
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("LableWhatNew")))
        {
            txtLabel.text = PlayerPrefs.GetString("LableWhatNew");
        }

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("WhatNewText")))
        {
            txtContent.text = PlayerPrefs.GetString("WhatNewText");
        }

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("Version")))
        {
            txtVersion.text = "Version: " + PlayerPrefs.GetString("Version");
        }
    }

	void OnClickBtnClose()
    {
        string ver = PlayerPrefs.GetString("Version");
        int value = PlayerPrefs.GetInt("click_what_new" + ver);
        PlayerPrefs.SetInt("click_what_new" + ver, value);

        imgBlack.gameObject.SetActive(false);
        // Closing scales the whole object rather than the panel, then destroys it, so the panel
        // cannot be reopened.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            Destroy(gameObject);
        });

        SoundManager.instance.SoundButtonClosed();

        if(MapController.instance)
        {
            MapController.instance.CheckWhatNew();
        }

      
    }

}
