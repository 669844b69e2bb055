/*
 * Runs the level-lost popup. When the object is enabled, it animates the panel and a dim overlay
 * in on unscaled time and fills in the level text, progress bar and stars. It then spends a heart,
 * bumps the loss counters in PlayerPrefs and sends loss analytics. Start, which Unity calls after
 * the first OnEnable, marks the game as over and resets streak achievements, while Update keeps
 * removing tutorial objects. The button handlers leave the popup through loadingDay, which passes
 * a scene index to GameSupportUI.OnLoadNextScene. The static fields expose the popup's state to
 * other classes.
 */
using DG.Tweening;
using GameSupport;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLost : MonoBehaviour
{
	public Image imgBlack;

	[SerializeField]
	private Text txtBarCoins;

	[SerializeField]
	private Text txtYourEarned;

	[SerializeField]
	private Text Level;

	[SerializeField]
	private Image LoadBar;

	[SerializeField]
	private GameObject typeError;

	[SerializeField]
	private GameObject iconTypeError;

	[SerializeField]
	private GameObject notErro;

	[SerializeField]
	private GameObject isError;

	[SerializeField]
	private GameObject error;

	[SerializeField]
	private GameObject iconTypeLv;

	[SerializeField]
	private GameObject objBar;

	/// <summary>
	/// Static flag that BackMap and ButtonSkip set back to false when the player leaves.
	/// </summary>
	public static bool errorPlay;

	/// <summary>
	/// Guards ButtonSkip against charging gems twice before the scene changes; OnEnable resets it
	/// for each new loss.
	/// </summary>
	public static bool isSkip;

	public static int erroEndless;

	public AudioSource audio;

	public GameObject btnBackMap;

	public GameObject btnSkip;

	public GameObject btnAgain;

	public GameObject skip5Gem;

	public GameObject btnBoostShop;

	/// <summary>
	/// Assigned only after the win-screen check in OnEnable, so it keeps its old value when the
	/// popup hides itself.
	/// </summary>
	public static GameLost intance;

	/// <summary>
	/// Set true in Start and set false again after a successful skip.
	/// </summary>
	public static bool isGameLost;

	private AutoTranslate autoTranslate;

	[SerializeField]
	private Text txtLevel;

	public Image[] imgStar;

	public Sprite spriteStarFull;

	public Sprite spriteStarEmpty;

	[SerializeField]
	private Text txtRecoment;

	[SerializeField]
	private Image iconBoost;

	[SerializeField]
	private GameObject bubbleRecoment;

	/// <summary>
	/// Caches Level's designed text on the first enable. For example, "Level" becomes "Level 12 -
	/// 3"; without the cache, a second enable would append to the already suffixed text.
	/// </summary>
	private string levelBaseText;

	private void OnEnable()
	{
		// The buttons and panel start at zero scale; the tween below and ShowButton grow them in.
		btnBoostShop.transform.localScale = Vector3.zero;
		btnAgain.transform.localScale = Vector3.zero;
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(value: true);
		GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
		// A two-stage pop: overshoot to startScale with OutBack, then settle to realScale while
		// the overlay fades from 0 to fadeAmount. Independent update lets the tweens run while
		// Time.timeScale is 0.
		base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
				imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
			});
		// If the popup deactivates itself below, Unity stops this coroutine along with the object.
		StartCoroutine("ShowButton");
		txtLevel.text = LocalizationText.GetText("551") + " " + GameSetting.Num_Levels + " - " + GameSetting.Num_Class;
		autoTranslate = Level.gameObject.GetComponent<AutoTranslate>();
		GameManage.instance._checkGameOver = false;
		// When the win screen is already up, the popup hides and skips all loss handling below: no
		// heart spent, no counters, no analytics.
		if (GameManage.instance._gameWin.active)
		{
			base.gameObject.SetActive(value: false);
			return;
		}
		isSkip = false;
		ShowInterstitialScript.instance.loadInterstitial();
		BackgroudMusic.Intance.PauseMusic();
		intance = this;
		// Negative coins are clamped to 0 before they reach the bar and the coin analytics.
		if (GameSetting.Current_Coins <= 0)
		{
			GameSetting.Current_Coins = 0;
		}
		txtBarCoins.text = TopBar.instance.txtCoins.text;
		// The fraction of the STAR1 goal reached. On a coin level with 150 coins and STAR1 = 300,
		// the fill is 0.5; the float casts avoid integer division returning 0.
		LoadBar.fillAmount = (float)NumberBar() / (float)GameSetting.STAR1;
		if (levelBaseText == null)
		{
			levelBaseText = Level.text;
		}
		Level.text = levelBaseText + " " + GameSetting.Num_Levels + " - " + GameSetting.Num_Class;
		// One heart is spent for each loss that gets past the win check.
		TimerHeart.Sub_1Heart();
		if (TutorialNoel.isTutorial)
		{
			TutorialNoel.isTutorial = false;
			if ((bool)TutorialNoel.intance.gameObject)
			{
				UnityEngine.Object.Destroy(TutorialNoel.intance.gameObject);
			}
			GameObject handNoel = GameObject.Find("Canvas/Customer/Character9(Clone)/handNoel");
			if ((bool)handNoel)
			{
				UnityEngine.Object.Destroy(handNoel);
			}
		}
		audio.volume = SettingSoundMusic.volumSound;
		// Two counters are kept: indexGameEnd, which Start also passes to showSbrOrAds after this
		// increment, and indextGameLost.
		int count = PlayerPrefs.GetInt("indexGameEnd", 0);
		count++;
		PlayerPrefs.SetInt("indexGameEnd", count);
		count = 0;
		count = PlayerPrefs.GetInt("indextGameLost", 0) + 1;
		PlayerPrefs.SetInt("indextGameLost", count);
		PlayerPrefs.Save();
		ShowIamge();
		GameManage.instance._StateGame = true;
		UnityAnalyticsManager.Lose_level(GameSetting.Num_Levels, PlayerPrefsX.GetInt("LevelUp" + GameSetting.Num_Levels, 0));
		UnityAnalyticsManager.Coin_earning(GameSetting.Current_Coins);
		// A high score is recorded only for level 0, and only when the coins beat the stored
		// value.
		if (GameSetting.Num_Levels == 0 && GameSetting.Current_Coins > PlayerPrefsX.GetInt("highScoreLevel" + GameSetting.Num_Levels, 0))
		{
			PlayerPrefs.SetInt("highScoreLevel" + GameSetting.Num_Levels, GameSetting.Current_Coins);
		}
		// The boost shop button stays hidden until the TutorialLevel6 key exists; ShowButton still
		// scales it either way.
		if (!PlayerPrefs.HasKey("TutorialLevel6"))
		{
			btnBoostShop.SetActive(value: false);
		}
		else
		{
			btnBoostShop.SetActive(value: true);
		}
		// Stars come from the same LevelUp key that ButtonSkip raises.
		OnShowStar(PlayerPrefs.GetInt("LevelUp" + GameSetting.Num_Levels, 0));
		GameSupport.GameData.gameState = GameSupport.GameState.FAIL;
		bubbleRecoment.SetActive(value: false);
		// The boost suggestion needs at least 10 opened levels on timer levels and 8 on other
		// levels.
		if (GameSetting.LevelTimer() && GameConstan.GetLevelOpen() >= 10)
		{
			StartCoroutine(ShowRecoment());
		}
		else if (!GameSetting.LevelTimer() && GameConstan.GetLevelOpen() >= 8)
		{
			StartCoroutine(ShowRecoment());
		}
		MyFirebaseTracking.LevelLose();
		MyFirebaseTracking.LevelLoseA();
		MyFirebaseTracking.LevelLoseB();
		MyFirebaseTracking.LevelLoseC();
	}

	/// <summary>
	/// Counts whole groups of 25 customers. Under two groups it yields 0, otherwise 2g - 3: for
	/// example, 60 customers give g = 2 and a result of 1, and 100 customers give g = 4 and a
	/// result of 5.
	/// </summary>
	private int CaculateGemEl(int numCus)
	{
		int groups = numCus / 25;
		if (groups < 2)
		{
			return 0;
		}
		return 2 * groups - 3;
	}

	/// <summary>
	/// Values 1 to 3 fill that many of the first stars; any other value, including 0 or 4, shows
	/// three empty stars. imgStar needs at least three entries.
	/// </summary>
	private void OnShowStar(int numClass)
	{
		switch (numClass)
		{
		case 3:
			imgStar[0].sprite = spriteStarFull;
			imgStar[1].sprite = spriteStarFull;
			imgStar[2].sprite = spriteStarFull;
			break;
		case 2:
			imgStar[0].sprite = spriteStarFull;
			imgStar[1].sprite = spriteStarFull;
			imgStar[2].sprite = spriteStarEmpty;
			break;
		case 1:
			imgStar[0].sprite = spriteStarFull;
			imgStar[1].sprite = spriteStarEmpty;
			imgStar[2].sprite = spriteStarEmpty;
			break;
		default:
			imgStar[0].sprite = spriteStarEmpty;
			imgStar[1].sprite = spriteStarEmpty;
			imgStar[2].sprite = spriteStarEmpty;
			break;
		}
	}

	private void animationText()
	{
	}

	/// <summary>
	/// Picks the level-type icon from Resources: the coin icon on coin levels, otherwise the rush
	/// hour icon.
	/// </summary>
	private void ShowIamge()
	{
		if (GameSetting.LevelCoin())
		{
			iconTypeLv.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icon/coin");
		}
		else
		{
			iconTypeLv.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icon/rushhour");
		}
	}

	/// <summary>
	/// Restores normal time so gameplay is not left frozen after the popup closes.
	/// </summary>
	private void OnDisable()
	{
		Time.timeScale = 1f;
	}

	/// <summary>
	/// With a pending starter pack, the first press only shows it and clears the flag; a later
	/// press loads scene 2.
	/// </summary>
	public void BackMap()
	{
		if (GameManage.instance.hasStaterPack)
		{
			GameManage.instance.hasStaterPack = false;
			GameSetting.ShowSPScale();
			SoundManager.instance.SoundButtonClick();
			return;
		}
		// The heart animation is flagged only when infinite hearts are unavailable.
		HeartAnimationControl.isHeartAnimation = !TimerHeart.CanInfiniteHeart();
		GameManage.instance.ShowAdsLoading();
		loadingDay(base.transform.root, 0, 2);
		if (Time.timeScale == 0f)
		{
			Time.timeScale = 1f;
		}
		errorPlay = false;
	}

	public void Replay()
	{
		SoundManager.instance.SoundButtonClick();
		// Players above level 5 (the default is 1) with fewer than 16 unlocked levels and no
		// TutorialLost key go to scene 4 with the tutorial flagged; everyone else goes to scene 2.
		if (PlayerPrefs.GetInt("Levels", 1) > 5 && GameConstan.GetLevelUnlock() < 16 && !PlayerPrefs.HasKey("TutorialLost"))
		{
			loadingDay(base.transform.root, 0, 4);
			TutorialUpgrade.hasTutorialLost = true;
		}
		else
		{
			loadingDay(base.transform.root, 0, 2);
		}
		if (Time.timeScale == 0f)
		{
			Time.timeScale = 1f;
		}
	}

	public void ShowBoostShop()
	{
		SoundManager.instance.SoundButtonClick();
		GameSetting.BoostShopShow();
	}

	/// <summary>
	/// Parents a loading prefab under Canvas and waits the given seconds. It then starts the async
	/// load, hands it to LoadingAnimation for display and yields each frame until the load is done.
	/// </summary>
	private IEnumerator LoadNewScene(int time, int idScene)
	{
		GameObject loading = Object.Instantiate(Resources.Load("Prefab/loading")) as GameObject;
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

	/// <summary>
	/// Only nextScene is used here; it goes straight to OnLoadNextScene.
	/// </summary>
	public void loadingDay(Transform transform, int timeAnimation, int nextScene)
	{
		GameSupportUI.OnLoadNextScene(nextScene);
	}

	/// <summary>
	/// The game state changes to isGameover only if it was isPlaying. Both achievement keys are
	/// written as 1, and type-10 achievements and no-fail daily tasks are checked for reset.
	/// </summary>
	private void Start()
	{
		HeartAnimationControl.isHeartAnimation = !TimerHeart.CanInfiniteHeart();
		GameManage.instance.ShowAdsLoading();
		GameManage.instance.showSbrOrAds(PlayerPrefs.GetInt("indexGameEnd"));
		ShowInterstitialScript.instance.loadInterstitial();
		if (GameSetting._gameState == GameSetting.GameState.isPlaying)
		{
			GameSetting._gameState = GameSetting.GameState.isGameover;
		}
		if (TutorialBurn.isTutorial)
		{
			TutorialBurn.isTutorial = false;
		}
		isGameLost = true;
		DataSyncUtils.SetInt("DEDICATION_ACHIEVEMENT", 1);
		DataSyncUtils.SetInt("GO_STREAKING_ACHIEVEMENT", 1);
		AchievementController.Instance.OnCheckAndResetAchievement(AchievementType.Type10);
		DailyTaskControl.OnCheckAndResetCompleteLevelWithoutFailing();
	}

	/// <summary>
	/// Runs every frame, destroying any burn, customer or trash tutorial object still alive and
	/// clearing its flag.
	/// </summary>
	private void Update()
	{
		if ((bool)TutorialBurn.intance)
		{
			TutorialBurn.isTutorial = false;
			Object.Destroy(TutorialBurn.intance.gameObject);
		}
		if ((bool)TutorialCustomer.intance)
		{
			Object.Destroy(TutorialCustomer.intance.gameObject);
			TutorialCustomer.isTutorial = false;
		}
		if ((bool)TutorialTrash.intance)
		{
			TutorialTrash.isTutorial = false;
			Object.Destroy(TutorialTrash.intance.gameObject);
		}
	}

	/// <summary>
	/// The bar's value: coins on coin levels, customers served otherwise.
	/// </summary>
	private int NumberBar()
	{
		if (GameSetting.LevelCoin())
		{
			return GameSetting.Current_Coins;
		}
		return GameSetting.Current_Cus;
	}

	/// <summary>
	/// With too few gems, the player is sent to the store when online or shown a no-internet popup,
	/// and nothing is charged.
	/// </summary>
	public void ButtonSkip()
	{
		if (GameConstan.GetGem() < GameSetting.gemSkipGame)
		{
			if (SkeletonIRVExample.HasInternet())
			{
				GameSetting.ShowConfirmIAP(isShowStore: true);
			}
			else
			{
				GameSetting.showNoInternetPopup();
			}
			return;
		}
		if (isSkip)
		{
			return;
		}
		isSkip = true;
		// Disabling the button together with isSkip blocks a second charge.
		btnSkip.GetComponent<Button>().enabled = false;
		DataSyncUtils.SetInt("numberStar" + GameSetting.Num_Levels, 1);
		// Unlocks the next level, up to 250; when the stored level is already 250, nothing is
		// written.
		int nextLevel = PlayerPrefsX.GetInt("Levels", 1) + 1;
		if (nextLevel <= 250)
		{
			DataSyncUtils.SetInt("Levels", nextLevel);
		}
		SoundManager.instance.Sound_cash();
		GameConstan.AddGem(-GameSetting.gemSkipGame, muc: true);
		UnityAnalyticsManager.Whisk_spending(GameSetting.gemSkipGame);
		skip5Gem.GetComponent<Canvas>().overrideSorting = true;
		// Draws the gem cost label above other canvases, then floats it up 150 units over 0.6
		// seconds and hides it.
		skip5Gem.GetComponent<Canvas>().sortingOrder = 11;
		LeanTween.moveLocalY(skip5Gem, 150f, 0.6f).setOnComplete((System.Action)delegate
		{
			skip5Gem.SetActive(value: false);
		});
		isGameLost = false;
		HeartAnimationControl.isHeartAnimation = !TimerHeart.CanInfiniteHeart();
		// Raises LevelUp by one, capped at 4. When the key is missing, the check reads 0 while the
		// increment reads a default of 1, so the stored value becomes 2.
		if (PlayerPrefsX.GetInt("LevelUp" + GameSetting.Num_Levels, 0) < 4)
		{
			DataSyncUtils.SetInt("LevelUp" + GameSetting.Num_Levels, PlayerPrefsX.GetInt("LevelUp" + GameSetting.Num_Levels, 1) + 1);
		}
		else
		{
			DataSyncUtils.SetInt("LevelUp" + GameSetting.Num_Levels, 4);
		}
		// At milestone levels whose congratulation flag is still 0, the congratulation prefab is
		// shown and the method returns without loading a scene, resetting timeScale or clearing
		// errorPlay.
		switch (GameSetting.Num_Levels)
		{
		case 30:
			if (PlayerPrefs.GetInt("is_show_congrastRes1") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 70:
			if (PlayerPrefs.GetInt("is_show_congrastRes2") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 110:
			if (PlayerPrefs.GetInt("is_show_congrastRes3") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 160:
			if (PlayerPrefs.GetInt("is_show_congrastRes4") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 220:
			if (PlayerPrefs.GetInt("is_show_congrastRes5") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 280:
			if (PlayerPrefs.GetInt("is_show_congrastRes6") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		case 340:
			if (PlayerPrefs.GetInt("is_show_congrastRes7") == 0)
			{
				showCongratualation();
				SoundManager.instance.SoundButtonClick();
				return;
			}
			break;
		}
		// Scene index depends on the level band: below 16 goes to 4, 16 to 40 to 6, and so on,
		// up to 221 and above going to 20.
		if (PlayerPrefs.HasKey("TutorialUpgrade"))
		{
			if (GameSetting.Num_Levels < 16)
			{
				loadingDay(base.transform.root, 0, 4);
			}
			else if (GameSetting.Num_Levels < 41)
			{
				loadingDay(base.transform.root, 0, 6);
			}
			else if (GameSetting.Num_Levels < 71)
			{
				loadingDay(base.transform.root, 0, 8);
			}
			else if (GameSetting.Num_Levels < 101)
			{
				loadingDay(base.transform.root, 0, 10);
			}
			else if (GameSetting.Num_Levels < 131)
			{
				loadingDay(base.transform.root, 0, 12);
			}
			else if (GameSetting.Num_Levels < 161)
			{
				loadingDay(base.transform.root, 0, 14);
			}
			else if (GameSetting.Num_Levels < 191)
			{
				loadingDay(base.transform.root, 0, 16);
			}
			else if (GameSetting.Num_Levels < 221)
			{
				loadingDay(base.transform.root, 0, 18);
			}
			else
			{
				loadingDay(base.transform.root, 0, 20);
			}
		}
		else
		{
			// Without the TutorialUpgrade key, every level returns to scene 2.
			loadingDay(base.transform.root, 0, 2);
		}
		if (Time.timeScale == 0f)
		{
			Time.timeScale = 1f;
		}
		errorPlay = false;
		GameManage.instance.ShowAdsLoading();
	}

	private void showCongratualation()
	{
		// The prefab is placed under GameManage's transform at local origin and unit scale.
		GameObject congratulation = Object.Instantiate(Resources.Load("Prefab/Congratualation")) as GameObject;
		congratulation.transform.SetParent(GameManage.instance.transform);
		congratulation.transform.localPosition = Vector3.zero;
		congratulation.transform.localScale = Vector3.one;
		congratulation.SetActive(value: true);
	}

	/// <summary>
	/// Waits in real time for the panel's first tween to finish, then pops the two buttons with the
	/// same two-stage scaling.
	/// </summary>
	private IEnumerator ShowButton()
	{
		yield return new WaitForSecondsRealtime(GameSupportUI.timeStart);
		btnBoostShop.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				btnBoostShop.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
			});
		btnAgain.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				btnAgain.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
			});
	}

	/// <summary>
	/// Waits 0.3 seconds of scaled time, then suggests the ice boost for timer levels or the
	/// lollipop otherwise.
	/// </summary>
	private IEnumerator ShowRecoment()
	{
		yield return new WaitForSeconds(0.3f);
		bubbleRecoment.SetActive(value: true);
		if (GameSetting.LevelTimer())
		{
			iconBoost.sprite = UIGamePlay.instance.iconBoostIce;
			txtRecoment.text = "Aww, we really needed a <color=\"#FF0800\">Happy Hour</color> for that Level!";
			// The inline English line is used only for EN; other languages take the localized
			// Tutorial88 text.
			if (LocalizationText.GetLanguage() != "EN")
			{
				txtRecoment.text = LocalizationText.GetText("Tutorial88");
			}
		}
		else
		{
			iconBoost.sprite = UIGamePlay.instance.iconBoostLollipop;
			txtRecoment.text = "Aww, we really needed a <color=\"#FF0800\">Lollipop</color> for that Level!";
			if (LocalizationText.GetLanguage() != "EN")
			{
				txtRecoment.text = LocalizationText.GetText("Tutorial87");
			}
		}
		// Best-fit sizing is turned off for Japanese and Chinese and on for every other language.
		if (LocalizationText.GetLanguage() == "JA" || LocalizationText.GetLanguage() == "CN")
		{
			txtRecoment.resizeTextForBestFit = false;
		}
		else
		{
			txtRecoment.resizeTextForBestFit = true;
		}
	}
}
