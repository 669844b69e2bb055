/*
 * Shows the popup for unlocking the next restaurant. On enable it registers itself in the static
 * intance, resets the click guard, fills in the progress with SetData and pops the panel in.
 * SetData chooses star and level thresholds from GameSetting.idRestaurant, shows progress as text
 * and fill bars, and picks the button label. ClickButton re-checks the same condition. If it is
 * met, it spends the stars, stores the new unlocked level, scales the popup out and loads scene 2;
 * otherwise it just closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UnlockRestaurant : MonoBehaviour
{
	public int starUnlock;
	public int levelUnlock;
	public int levelOpened;
	public Text txtStarCollect;
	public Text txtLevelPlay;
	public Text txtGotoPlay;
	public Image processStar;
	public Image processLevel;
	public GameObject imgBlack;
	public GameObject panelObject;
	/// <summary>
	/// Blocks repeated taps on ClickButton until the popup is enabled again.
	/// </summary>
	bool isClicked;

	private void OnEnable()
	{        
        intance = this;           
        isClicked = false;
		SetData();
		transform.localScale = Vector3.one;
		panelObject.transform.localScale = Vector3.zero;
		imgBlack.SetActive(true);
		panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart)
		.SetEase(Ease.OutBack).SetUpdate(true).OnComplete
		(() =>
		{
			panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
		});
		SoundManager.instance.SoundButtonClick();

	}
	void Start()
	{
		


    }
    public static UnlockRestaurant intance;
	void SetData()
	{
		// For ids outside 2–9, the three public fields keep whatever values they already hold.
		if (GameSetting.idRestaurant == 2)
		{
			starUnlock = 17;
			levelUnlock = 15;
			levelOpened = 40;
		}
		else if (GameSetting.idRestaurant == 3)
		{
			starUnlock = 45;
			levelUnlock = 40;
			levelOpened = 70;
		}
		else if (GameSetting.idRestaurant == 4)
        {
			starUnlock = 65;
			levelUnlock = 70;
			levelOpened = 100;
		}
		else if (GameSetting.idRestaurant == 5)
        {
			starUnlock = 65;
			levelUnlock = 100;
			levelOpened = 130;
		}
		else if (GameSetting.idRestaurant == 6)
		{
			starUnlock = 65;
			levelUnlock = 130;
			levelOpened = 160;
		}
		else if (GameSetting.idRestaurant == 7)
		{
			starUnlock = 65;
			levelUnlock = 160;
			levelOpened = 190;
		}
		else if (GameSetting.idRestaurant == 8)
		{
			starUnlock = 65;
			levelUnlock = 190;
			levelOpened = 220;
		}
		else if (GameSetting.idRestaurant == 9)
		{
			starUnlock = 65;
			levelUnlock = 220;
			levelOpened = 250;
		}
		int level = PlayerPrefsX.GetInt("Levels", 1) - 1;
		txtStarCollect.text = GameConstan.GetStar() + "/" + starUnlock;
		// The float cast avoids integer division; 10 stars against 17 gives a fill of about 0.59.
		processStar.fillAmount = (float)GameConstan.GetStar() / starUnlock;

		txtLevelPlay.text = level + "/" + levelUnlock;
		processLevel.fillAmount = (float)level / levelUnlock;
		// All three must hold: enough stars, enough levels, and a stored unlocked level below
		// levelOpened; the same test is repeated in ClickButton.
		if (GameConstan.GetStar() >= starUnlock&& level >= levelUnlock && GameConstan.GetLevelUnlock() < levelOpened)
		{
			txtGotoPlay.text = LocalizationText.GetText("ui_157");
		}
		else
		{
			txtGotoPlay.text = LocalizationText.GetText("ui_156");
		}
	}
	public void ClickButton()
	{

        if (isClicked)
        {
			return;
        }
		isClicked = true;
		int level = PlayerPrefsX.GetInt("Levels", 1) - 1;
		if (GameConstan.GetStar() >= starUnlock && level >= levelUnlock && GameConstan.GetLevelUnlock() < levelOpened)
		{		
			LoadData.instance.buleBg.SetActive(true);		
			// Stars are spent by adding a negative amount.
			GameConstan.AddStar(-starUnlock);
			GameConstan.SetlevelUnlock(levelOpened);
			imgBlack.SetActive(false);
			transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete
					(() =>
					{
						// loadingDay ignores its transform and time arguments and only forwards
						// scene index 2 to GameSupportUI.OnLoadNextScene.
						loadingDay(transform.root, 0, 2);
				});
		}
		else
		{
			ClosedPopup();
		}
	}

	public void ClosedPopup()
	{
		imgBlack.SetActive(false);
		transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete
					(() =>
					{

						// The popup is destroyed only after the shrink tween ends.
						Destroy(gameObject);
					});
		SoundManager.instance.SoundButtonClosed();
	}
	IEnumerator LoadNewScene(int time, int idScene)
	{
		// Spawns the loading prefab under the object named Canvas and waits time seconds in scaled
		// time. It then starts the async load, gives the operation to LoadingAnimation and yields
		// each frame until the load is done.
		GameObject loading = Instantiate(Resources.Load("Prefab/loading")) as GameObject;
		loading.transform.parent = GameObject.Find("Canvas").transform;
		loading.transform.localPosition = Vector3.zero;
		loading.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(time);
		AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
		loading.GetComponentInChildren<LoadingAnimation>().async = async;
		while (!async.isDone)
		{
			yield return null;
		}

	}
    public void loadingDay(Transform transform,int timeAnimation, int nextScene)
    {
		GameSupportUI.OnLoadNextScene(nextScene);
    }

}
