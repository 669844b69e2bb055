/*
 * Dresses the kitchen screen to match the saved upgrade levels. On every enable it swaps the
 * button, tray, background and drink-machine sprites. In Start it picks the topping sprites and
 * binds Spine skeletons to the bin and to the dishes and pans that have been bought. Every sprite
 * and skeleton asset comes from one of two lookup tables in GameSetting, keyed by a base name with
 * a level number appended, so a key with no entry gives a null sprite or asset. Awake publishes
 * the static instance and loads the drink skeleton before the other steps run. FoodID1 and FoodID2
 * decide which optional toppings and whether the cookie line appear.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class FoodManager9 : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; other scripts reach the loaded sprites through it, for example MoveOrder9
	/// reads beer.
	/// </summary>
	public static FoodManager9 instance;

	[SerializeField]
	Image btnWaffle;
	[SerializeField]
	Image btnCreamWaffle;
	[SerializeField]
	Image btnCherry;
	[SerializeField]
	Image btnSauce;

	[SerializeField]
	Image btnCookie;
	[SerializeField]
	Image btnCreamCookie;
	[SerializeField]
	Image btnChocolate;
	[SerializeField]
	Image btnSprinks;

	[SerializeField]
	Image trayCookie;
	[SerializeField]
	Image trayItemCookie;

	[SerializeField]
	Image bg;
	[SerializeField]
	Image table;
	[SerializeField]
	Image top;
	[SerializeField]
	Image bot;

	/// <summary>
	/// One image per drink-machine level; LoadSodaMachine shows at most one of the three.
	/// </summary>
	[SerializeField]
	Image[] ListBeerMachine;

	/// <summary>
	/// Filled by LoadFoodItem from the current CreamData levels and read from outside this class.
	/// </summary>
	public Sprite top_waffle;
	public Sprite top_cherry;
	public Sprite top_sauce;
	public Sprite top_chocolate;
	public Sprite top_sprinkes;
	public Sprite top_cookie;
	public Sprite beer;
	public Sprite dish_waffle;
	public Sprite dish_cookie;
	public SkeletonDataAsset beerAsset;
	public SkeletonGraphic bin;
	public SkeletonGraphic[] Dish_Waffle;
	public SkeletonGraphic[] Dish_Cookie;
	public SkeletonGraphic[] Pan_Waffle;
	public SkeletonGraphic[] Pan_Cookie;
	public GameObject tutorialGamePlay;

	public GameObject[] List_Food_Order;
	public GameObject[] List_Food;

	[SerializeField]
	GameObject[] Lock_Cookie;

	private void Awake()
	{
		instance = this;
		beerAsset = LoadDataAssetGame("Drink");
		dish_waffle = LoadSprite("dish-waffle");
		dish_cookie = LoadSprite("dish-cookie");
	}
	private void OnEnable()
	{
		LoadImageOnScene();
	}
	void Start () 
	{
		// The tutorial overlay is only created outside decorate mode and only when HasTutorial
		// reports it; zeroing both offsets stretches it over Canvas/Panel.
		if (!GameSetting.isDecorate)
		{
			LoadFoodItem();
			if (TutorialController.HasTutorial("CreamSprinkes"))
			{
				GameObject pref = Instantiate(tutorialGamePlay, Vector3.one, Quaternion.identity) as GameObject;
				pref.transform.parent = GameObject.Find("Canvas/Panel").transform;
				pref.name = "Tutorial";
				pref.transform.localScale = Vector3.one;
				pref.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
				pref.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
				pref.SetActive(true);
			}
		}
		// This call runs in both decorate and play mode; it gives the same sprites each time
		// because it only reads CreamData.
		LoadFoodItem();
		LoadAllAnimation();
		// On iPad-shaped screens the bin is moved to a fixed local position.
		if (GameSetting.ScreenIpad())
		{
			bin.gameObject.transform.localPosition = new Vector3(30, -515, 1);
		}
		LoadLockCookie();
	}
	private void LoadImageOnScene()
	{
		LoadBtnWaffle();
		LoadBtnCreamWaffle();
		// FoodID1 1 shows the sauce button, 2 shows cherry and sauce, and any other value shows
		// neither.
		switch (GameSetting.FoodID1)
		{
			case 1:
				LoadBtnSauce();
				break;
			case 2:
				LoadBtnCherry();
				LoadBtnSauce();
				break;
		}
		// Each FoodID2 step adds one more cookie button on top of the previous set; 0 or any other
		// value shows no cookie buttons.
		switch (GameSetting.FoodID2)
		{
			case 1:
				LoadBtnCookie();
				LoadBtnCreamCookie();
				break;
			case 2:
				LoadBtnCookie();
				LoadBtnCreamCookie();
				LoadBtnChocolate();
				break;
			case 3:
				LoadBtnCookie();
				LoadBtnCreamCookie();
				LoadBtnChocolate();
				LoadBtnSprinks();
				break;
		}

		LoadSodaMachine();
		trayCookie.sprite = LoadSprite("tray-cookie");
		trayItemCookie.sprite = LoadSprite("tray-item-cookie");
		bg.sprite = LoadSprite("bg-ice");
		table.sprite = LoadSprite("table-ice");
		top.sprite = LoadSprite("top");
		bot.sprite = LoadSprite("bot");
	}
	void LoadFoodItem()
	{
		// Sprite keys embed levels, e.g. WaffleUp 2 and CreamWaffleUp 3 give "waffle2-3" on the
		// next line.
		top_cookie = LoadSprite("cookie-food" + CreamData.CookieUp);
		top_waffle = LoadSprite("waffle" + CreamData.WaffleUp + "-" + CreamData.CreamWaffleUp);

		// Cherry level 3 with cream above level 1 switches to "top-cream4"; e.g. CreamWaffleUp 2,
		// CherryUp 3 gives "top-cream4", while CherryUp 2 gives "top-cream2".
		if (CreamData.CreamWaffleUp > 1 && CreamData.CherryUp == 3)
		{
			top_cherry = LoadSprite("top-cream4");
		}
		else
		{
			top_cherry = LoadSprite("top-cream" + CreamData.CherryUp);
		}

		top_sauce = LoadSprite("top-sauce" + CreamData.SauceUp);
		top_chocolate = LoadSprite("top-chocolate" + CreamData.ChocolateUp);
		top_sprinkes = LoadSprite("top-sprinkes" + CreamData.SprinkesUp);
		beer = LoadSprite("beer" + CreamData.BeerUp);
	}
	void LoadAllAnimation()
	{
		LoadSpineBin();
		LoadSpineDishWaffle();
		LoadSpinePanWaffle();

		// Cookie pans and dishes are only bound once the cookie line is unlocked, matching the
		// FoodID2 check in LoadLockCookie.
		if (GameSetting.FoodID2 > 0)
		{
			LoadSpinePanCookie();
			LoadSpineDishCookie();
		}
	}
	void LoadSpineBin()
	{
		// The bin is initialised on "animation" and then frozen; OpenTrash unfreezes it so the
		// animation plays once.
		bin.skeletonDataAsset = LoadDataAssetGame("Bin");
		bin.startingAnimation = "animation";
		bin.Initialize(true);
		bin.freeze = true;
	}
	void LoadSpineDishWaffle()
	{
		// Only bought dishes get a skeleton; the count must not exceed the length of Dish_Waffle.
		for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
		{
			Dish_Waffle[i].skeletonDataAsset = LoadDataAssetGame("WaffleFood");
			Dish_Waffle[i].Initialize(true);
		}
	}
	/// <summary>
	/// Hides one lock per bought square pan; e.g. Square_Pan_Num 2 hides locks 0 and 1 and leaves
	/// lock 2 as the scene set it.
	/// </summary>
	void LoadLockCookie()
	{
		if (GameSetting.FoodID2 == 0)
			return;
		for (int i = 0; i < 3; i++)
		{
			if (i < GameSetting.Square_Pan_Num)
			{
				Lock_Cookie[i].SetActive(false);
			}
		}
	}
	void LoadSpineDishCookie()
	{
		for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
		{
			Dish_Cookie[i].skeletonDataAsset = LoadDataAssetGame("CookieFood");
			Dish_Cookie[i].Initialize(true);
		}
	}
	void LoadSpinePanWaffle()
	{
		for (int i = 0; i < GameSetting.Round_Pan_Num; i++)
		{
			Pan_Waffle[i].skeletonDataAsset = LoadDataAssetGame("WaffleCook");
			// Waffle pans start on "Open_1" and play it once instead of looping.
			Pan_Waffle[i].startingAnimation = "Open_1";
			Pan_Waffle[i].startingLoop = false;
			Pan_Waffle[i].Initialize(true);
		}
	}
	void LoadSpinePanCookie()
	{
		for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
		{
			Pan_Cookie[i].skeletonDataAsset = LoadDataAssetGame("CookiePan");
			Pan_Cookie[i].Initialize(true);
		}
	}

	#region LoadItemOnUpgrade
	void LoadBtnWaffle()
	{
		btnWaffle.sprite = LoadSprite( "waffle-bowl" + CreamData.WaffleUp);
		btnWaffle.gameObject.SetActive(true);
	}
	void LoadBtnCreamWaffle()
	{
		btnCreamWaffle.sprite = LoadSprite("cream" + CreamData.CreamWaffleUp);
		btnCreamWaffle.gameObject.SetActive(true);
	}
	void LoadBtnCherry()
	{
		btnCherry.sprite = LoadSprite("cherry" + CreamData.CherryUp);
		btnCherry.gameObject.SetActive(true);
	}
	void LoadBtnSauce()
	{
		btnSauce.sprite = LoadSprite("sauce" + CreamData.SauceUp);
		btnSauce.gameObject.SetActive(true);
	}
	void LoadBtnChocolate()
	{
		btnChocolate.sprite = LoadSprite("chocolate" + CreamData.ChocolateUp);
		btnChocolate.gameObject.SetActive(true);
	}
	void LoadBtnSprinks()
	{
		btnSprinks.sprite = LoadSprite("sprinkes" + CreamData.SprinkesUp);
		btnSprinks.gameObject.SetActive(true);
	}
	void LoadBtnCookie()
	{
		btnCookie.sprite = LoadSprite("btnCookie" + CreamData.CookieUp);
		btnCookie.gameObject.SetActive(true);
	}
	void LoadBtnCreamCookie()
	{
		btnCreamCookie.sprite = LoadSprite("cream-cookie" + CreamData.CreamCookieUp);
		btnCreamCookie.gameObject.SetActive(true);
	}
	void LoadSodaMachine()
	{
		// Shows only the image at index BeerMachineUp - 1; e.g. level 2 shows index 1 with
		// "beer-machine2". Level 0 hides all three.
		for (int i = 0; i < 3; i++)
		{
			if (i == CreamData.BeerMachineUp - 1)
			{
				ListBeerMachine[i].sprite = LoadSprite("beer-machine" + CreamData.BeerMachineUp);
				ListBeerMachine[i].gameObject.SetActive(true);
			}
			else
			{
				ListBeerMachine[i].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Re-initialising with freeze cleared restarts the bin animation from its start, played once.
	/// </summary>
	public void OpenTrash()
	{
		bin.freeze = false;
		bin.startingAnimation = "animation";
		bin.startingLoop = false;
		bin.Initialize(true);
	}
	#endregion

	#region ItemDictionary
	/// <summary>
	/// TryGetValue leaves s null for a missing key. The catch also returns null if the lookup
	/// throws, so callers get null rather than an exception.
	/// </summary>
	Sprite LoadSprite(string name)
	{
		Sprite s = null;
		try
		{
			GameSetting.listCream.TryGetValue(name, out s);
		}
		catch (System.Exception)
		{
			return s;
		}
		return s;
	}
	/// <summary>
	/// Same lookup rule as LoadSprite, against the Spine asset table.
	/// </summary>
	public SkeletonDataAsset LoadDataAssetGame(string name)
	{
		SkeletonDataAsset s = null;
		try
		{
			GameSetting.listSpineCream.TryGetValue(name, out s);
		}
		catch (System.Exception)
		{
			return s;
		}
		return s;
	}
	#endregion

	/// <summary>
	/// Swaps the skeleton arrays for empty ones so this component stops holding the scene's
	/// SkeletonGraphic references.
	/// </summary>
	private void OnDestroy()
	{
		Dish_Waffle = new SkeletonGraphic[0];
		Dish_Cookie = new SkeletonGraphic[0];
		Pan_Waffle = new SkeletonGraphic[0];
		Pan_Cookie = new SkeletonGraphic[0];
	}
}
