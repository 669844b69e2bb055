/*
 * Grants a fixed 5000 coins and 200 gems as soon as the screen starts and shows the amounts in a
 * localized message. On claim, it shows a loading backdrop and loads the scene at build index 2.
 * Best-fit text sizing is turned off for JA and CN.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIRewardSushi : MonoBehaviour 
{

	public static int NumCoin = 5000;
	public static int NumGem = 200;
    public GameObject loadingBg;

	[SerializeField]
	private Text txtContent;

	void Start () 
	{
		GameConstan.AddCoin (NumCoin,true);
		GameConstan.AddGem (NumGem,true);
		txtContent.text = string.Format(LocalizationText.GetText("ui_194"),"\n",NumGem,NumCoin);
		if (LocalizationText.GetLanguage () == "JA" || LocalizationText.GetLanguage () == "CN") 
		{
			txtContent.resizeTextForBestFit = false;
		}
		else 
		{
			txtContent.resizeTextForBestFit = true;
		}
	}
		
	public void ClickClaim()
	{
        loadingBg.SetActive(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
	}

}
