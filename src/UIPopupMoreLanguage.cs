/*
 * Shows the language picker and redraws every flag as selected or unselected each time it is
 * enabled. A flag counts as selected when its language enum value equals the integer saved under
 * "IdCountry" in PlayerPrefs. Closing deactivates the popup instead of destroying it, so it can be
 * enabled again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

public class UIPopupMoreLanguage : MonoBehaviour
{
	public ModelLanguage[] modelLanguage;
	public Image imgBlack;
	public GameObject panelObject;
	void Start(){}

	void OnEnable()
	{
        OnRefreshFlagPopup();
        OnSettingButton();
		transform.localScale = Vector3.zero;
		transform.localScale = Vector3.one;
		panelObject.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(true);
		panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
		{
			panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
		});
	}

	void OnSettingButton()
	{
	}

	public void OnRefreshFlagPopup()
	{
		for (int i = 0; i < modelLanguage.Length; i++)
		{
			var item = modelLanguage[i];

			// The enum is cast to int, so its values must match the saved ids. If the key is
			// missing, GetInt returns 0, and the language with value 0 shows as selected.
			if ((int)item.language == PlayerPrefs.GetInt("IdCountry"))
			{
				item.gameObject.GetComponent<Image>().sprite = SettingControler.intance.OnGetFlagSelected(item.language.ToString());
			}

			else
			{
				item.gameObject.GetComponent<Image>().sprite = SettingControler.intance.OnGetFlagDeSelected(item.language.ToString());
			}
		}
	}

	public void ClosedPopup()
	{
		imgBlack.gameObject.SetActive(false);
		transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
		{
			this.gameObject.SetActive(false);
		});

		SoundManager.instance.SoundButtonClosed();
	}

}
