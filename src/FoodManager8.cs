/*
 * Dresses the cake-shop scene from preloaded assets: sprites come from GameSetting.listCake and
 * Spine skeleton data from GameSetting.listSpineCake, both looked up by name. Upgrade levels from
 * CakeShopData are appended to the names to pick each item's variant. Awake publishes the instance
 * and loads the cream sprite. OnEnable sets the backdrop and unlocks the topping buttons. Start,
 * outside decorate mode, rebuilds the dish and cook animations and may show the tutorial. Other
 * scripts read the public sprites, so a sprite loaded only in one branch stays null when that
 * branch is skipped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Facebook.MiniJSON;
using I2.Loc;
using Spine.Unity;

public class FoodManager8:MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other components can reach this one from their own Start.
	/// </summary>
	public static FoodManager8 intance;

	public Sprite cream1;
	public Sprite cream0;

	public Sprite canolli;
	public Sprite canolliCook;
	public Sprite canolliDone;
	public Sprite canolliBurn;

	public Sprite mainCake;
	public Sprite chocolateFlake;
	public Sprite chocolateIcing;
	public Sprite pinkIcing;
	public Sprite whiteIcing;
	public Sprite strawberryTopping;
	public Sprite blueburryTopping;
	public Sprite cakeMain;
	public Sprite cakeCook;
	public Sprite cakeDone;
	public Sprite cakeBurn;

	public Sprite panCake;

	[Header ("Image On Screen")]
	[SerializeField] Image btnStrawberry;
	[Header ("Image On Screen")]
	[SerializeField] Image btnChocolate;
	[Header ("Image On Screen")]
	[SerializeField] Image btnChocolateIcing;
	[Header ("Image On Screen")]
	[SerializeField] Image btnBlueburry;
	[Header ("Image On Screen")]
	[SerializeField] Image btnPink;
	[Header ("Image On Screen")]
	[SerializeField] Image btnWhite;
	[Header ("Image On Screen")]
	[SerializeField] Image btnCanolli;
	[Header ("Image On Screen")]
	[SerializeField] Image btnVanilla;
	[SerializeField] Image[] creamMachine;

	[SerializeField] Image bg;
	[SerializeField] Image table;

	public CakeDish[] cakeDish;
	public SkeletonGraphic[] cakeSpine;
	public SkeletonGraphic[] canolliSpine;
	public SkeletonGraphic[] cakeCookSpine;
	public SkeletonGraphic canolliCookSpine;
	public SkeletonDataAsset creamSpine;

	public Image top;
	public Image bot;

	public GameObject tutorialGamePlay;

	public GameObject[] List_Food_Order;
	public GameObject[] List_Food;

	private void Awake()
	{
		intance = this;
		// Awake runs before any Start, so cream1 is ready when MoveOrder8 copies it; with CreamUp
		// at 2 the key is "cream2".
		creamSpine = LoadDataAssetGame("IceCream");
		cream1 = LoadImage("cream"+CakeShopData.CreamUp);
		panCake = LoadImage("pan-cake");
	}
	private void OnEnable()
	{
		table.sprite = LoadImage("table-cake");
		bg.sprite = LoadImage("bg-cake");
		LoadImageOnScene();
	}

	void Start()
	{
		if(!GameSetting.isDecorate)
		{
			LoadFoodItem ();	
			// The tutorial copy is created only while this tutorial key is still pending, and it
			// is placed under Canvas/Panel.
			if(TutorialController.HasTutorial("CakeShopBlueBurry"))
			{
				GameObject guide = Instantiate(tutorialGamePlay, Vector3.one, Quaternion.identity) as GameObject;
				guide.transform.parent = GameObject.Find ("Canvas/Panel").transform;
				guide.name = "Tutorial";
				// Assigning transform.parent keeps the world scale, so the local scale is set back
				// to one afterwards.
				guide.transform.localScale = Vector3.one;
				// Zero offsets put the rectangle's edges exactly on its anchors.
				guide.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, 0);
				guide.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 0);
				guide.SetActive(true);
			}
		}
		top.sprite = LoadImage ("a1");
		bot.sprite = LoadImage ("a2");
	}

	/// <summary>
	/// Returns null when the name is not in listCake. Any exception from the lookup is swallowed
	/// and also gives null, so callers get a blank sprite instead of an error.
	/// </summary>
	public Sprite LoadImage(string name)
	{
		Sprite spr = null;
		try
		{
			GameSetting.listCake.TryGetValue(name, out spr);
		}
		catch (System.Exception)
		{
		}
		return spr;
	}
	void LoadImageOnScene()
	{
		btnVanilla.sprite = LoadImage("vanilla"+CakeShopData.VanillaUp);
		btnVanilla.gameObject.SetActive(true);
		// Unlocks are cumulative: FoodID1 0 shows only chocolate icing, each higher value adds one
		// more topping, and 5 shows all six. A value outside 0 to 5 shows none besides vanilla,
		// which is always shown.
		switch (GameSetting.FoodID1)
		{
		case 0:
			LoadChocolateIcing();
			break;
		case 1:
			LoadStrawberry();
			LoadChocolateIcing();
			break;
		case 2:
			LoadStrawberry();
			LoadChocolateIcing();
			LoadPinkIcing();
			break;
		case 3:
			LoadStrawberry();
			LoadChocolateIcing();
			LoadPinkIcing();
			LoadChocolateFlake();
			break;
		case 4:
			LoadStrawberry();
			LoadChocolateIcing();
			LoadPinkIcing();
			LoadChocolateFlake();
			LoadWhiteIcing();
			break;
		case 5:
			LoadStrawberry();
			LoadChocolateIcing();
			LoadPinkIcing();
			LoadChocolateFlake();
			LoadWhiteIcing();
			LoadBlueburry();
			break;
		}
		if(GameSetting.FoodID2 == 1)
		{
			btnCanolli.sprite = LoadImage ("btnCanolli"+CakeShopData.CanolliUp);
			btnCanolli.gameObject.SetActive(true);
		}
		LoadCreamMachine ();
	}
	void LoadStrawberry()
	{
		btnStrawberry.sprite = LoadImage("btnStrawberry"+CakeShopData.StrawBerryUp);
		strawberryTopping = LoadImage("strawberry-topping");
		btnStrawberry.gameObject.SetActive(true);
	}
	void LoadChocolateFlake()
	{
		btnChocolate.sprite = LoadImage("btnChocolate"+CakeShopData.ChocolateFlakeUp);
		chocolateFlake = LoadImage("chocolate-topping");
		btnChocolate.gameObject.SetActive(true);
	}
	void LoadBlueburry()
	{
		btnBlueburry.sprite = LoadImage("btnBlueberry"+CakeShopData.BlueBurryUp);
		blueburryTopping = LoadImage("blue-topping");
		btnBlueburry.gameObject.SetActive(true);
	}
	void LoadPinkIcing()
	{
		btnPink.sprite = LoadImage("pink"+CakeShopData.PinkUp);
		pinkIcing = LoadImage("pink-topping");
		btnPink.gameObject.SetActive(true);
	}
	void LoadChocolateIcing()
	{
		btnChocolateIcing.sprite = LoadImage("socola"+CakeShopData.ChocolateIcingUp);
		chocolateIcing = LoadImage("socola-topping");
		btnChocolateIcing.gameObject.SetActive(true);
	}
	void LoadCreamMachine()
	{
		// Only the machine image at index CreamMachineUp minus one is shown: level 2 shows
		// creamMachine[1] with "cream-machine2". A level of 0 or above 3 hides all three.
		for(int i = 0; i < 3; i++)
		{
			if(i == CakeShopData.CreamMachineUp - 1)
			{
				creamMachine[i].gameObject.SetActive(true);
				creamMachine[i].sprite = LoadImage("cream-machine"+CakeShopData.CreamMachineUp);
			}
			else
			{
				creamMachine[i].gameObject.SetActive(false);
			}
		}
	}
	void LoadWhiteIcing()
	{
		btnWhite.sprite = LoadImage("white"+CakeShopData.WhiteUp);
		whiteIcing = LoadImage("white-topping");
		btnWhite.gameObject.SetActive(true);
	}
	void LoadFoodItem()
	{
		cakeMain   = LoadImage("cake-main");
		// Each spine array needs at least as many entries as the matching dish or pan count.
		// Initialize(true) rebuilds each skeleton from the newly assigned data asset.
		for(int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
		{
			cakeSpine[i].skeletonDataAsset = LoadDataAssetGame ("Cake");
			cakeSpine[i].Initialize (true);
		}
		for(int i = 0; i < GameSetting.Dish_Hotdog_Num; i++)
		{
			canolliSpine[i].skeletonDataAsset = LoadDataAssetGame ("CanolliTable");
			canolliSpine[i].Initialize (true);
		}
		if(GameSetting.FoodID2 == 1)
		{
			// canolli is filled only here, so it stays null in decorate mode or when FoodID2 is
			// not 1.
			canolli = LoadImage ("canolli"+CakeShopData.CanolliUp);		
			for(int i = 0; i < GameSetting.Round_Pan_Num; i++) 
			{
				cakeCookSpine[i].skeletonDataAsset = LoadDataAssetGame ("CakeCook");
				cakeCookSpine[i].Initialize (true);
			}
			canolliCookSpine.skeletonDataAsset = LoadDataAssetGame ("CanolliCook");
			canolliCookSpine.Initialize (true);
		}
	}
	/// <summary>
	/// Uses the same lookup pattern as LoadImage, but against listSpineCake; an unknown name or a
	/// failed lookup gives null.
	/// </summary>
	public SkeletonDataAsset LoadDataAssetGame(string name)
	{
		SkeletonDataAsset spr = null;
		try
		{
			GameSetting.listSpineCake.TryGetValue(name, out spr);
		}
		catch (System.Exception)
		{
		}
		return spr;
	}
	void OnDestroy()
	{
		// Swaps in empty arrays so this component no longer holds the skeleton references once it
		// is destroyed.
		canolliSpine = new SkeletonGraphic[0];
		cakeSpine = new SkeletonGraphic[0];
		cakeCookSpine = new SkeletonGraphic[0];
	}
}
