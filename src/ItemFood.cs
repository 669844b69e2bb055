/*
 * Handles taps on a sushi-making item in a Unity UI, where `state` values 4 to 11 pick one of
 * eight sushi kinds and 0 means the item is empty. A tap on an unfinished item starts the
 * `RunAnimate` and `RunAnimationSushi` coroutines. The second of these sets `isDone` after one
 * second, and the next tap hands the sushi to the lowest-indexed waiting dish in GameManage's
 * dish-state dictionary, then empties the item through `ResetTableSushi`. A tap that comes within
 * 0.3 s of the previous timing reset instead discards the item, and in endless mode or when
 * `LevelNoTrash` is true it calls TopBar's game-lost routine. `Start` also positions one to three
 * `riceCook` objects according to `GameSetting.PanSushiUp`.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.U2D;


/// <summary>
/// Unity's EventSystem calls `OnPointerDown` when a press lands on this object's UI, so taps reach
/// this class only through that interface.
/// </summary>
public class ItemFood : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Static handle to the last non-"hand" instance whose `Start` ran; copies named "hand" never
    /// overwrite it.
    /// </summary>
    public static ItemFood intance;

    public Image image;
    public GameObject error;
    /// <summary>
    /// `Start` uses as many entries as `GameSetting.PanSushiUp` asks for: one when it is 1, two
    /// when it is 2, three otherwise.
    /// </summary>
    public GameObject[] riceCook;
    public Animator animate;
    /// <summary>
    /// Assigned to `animate` only while the sushi animation runs; `ResetTableSushi` clears the
    /// animator's controller again.
    /// </summary>
    public RuntimeAnimatorController controllerAnim;

    /// <summary>
    /// 0 makes taps do nothing; 4 to 11 select sushi 1 to 8, because the sprite and trigger names
    /// use `state` minus 3 (state 4 gives "sushi-1", state 11 gives "sushi-8").
    /// </summary>
    public int state;
    /// <summary>
    /// Set by `RunAnimationSushi` when the making animation ends; while true, a tap serves the
    /// sushi instead of animating it again.
    /// </summary>
    public bool isDone;

    /// <summary>
    /// Blocks taps from 0.3 s after an animation starts until `RunAnimationSushi` finishes, set by
    /// `RunAnimate` and cleared by `RunAnimationSushi` or `ResetTableSushi`.
    /// </summary>
    public bool isRunAnimation;

    public bool isError;

    /// <summary>
    /// Sprites are looked up by the names "sushi-1" to "sushi-8" when a finished sushi is placed on
    /// a dish.
    /// </summary>
    public SpriteAtlas spriteAtlasSushi;

    protected GameManage _manage;
    /// <summary>
    /// Lazily finds the GameManage on the object tagged "GameController" and caches it, so an
    /// object with that tag and component must exist before the first tap that reaches a dish or
    /// discard path.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed GameManage as null, so a stale
            // cached reference triggers a fresh lookup.
            if (_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }

            return _manage;
        }
    }

    void Start()
    {
        // Objects named "hand" skip both the static assignment and the rice-cooker layout.
        if (gameObject.name != "hand")
        {
            intance = this;

            // Moves the `riceCook` objects to fixed local positions for one, two or more pans;
            // each branch writes only the entries it needs, so the array must be at least that
            // long.
            if(GameSetting.PanSushiUp == 1)
            {
                riceCook[0].transform.localPosition = new Vector3(-188f, -185f, 0f);
            }    
            else if(GameSetting.PanSushiUp == 2)
            {
                riceCook[0].transform.localPosition = new Vector3(-215f, -187f, 0f);
                riceCook[1].transform.localPosition = new Vector3(-182f, -168f, 0f);
            }    
            else
            {
                // Any `PanSushiUp` value other than 1 or 2, including 0, takes this three-pan
                // layout.
                riceCook[0].transform.localPosition = new Vector3(-208f, -190f, 0f);
                riceCook[1].transform.localPosition = new Vector3(-161f, -189f, 0f);
                riceCook[2].transform.localPosition = new Vector3(-182f, -168f, 0f);
            }    


        }
    }

    /// <summary>
    /// Seconds since the last tap that reset it; `OnPointerDown` compares it with 0.3 s to detect a
    /// quick second tap.
    /// </summary>
    private float timeTap;
    void Update()
    {
        // Grows every frame without a cap and is only set back to 0 by a tap that finds it above
        // 0.3 s.
        timeTap += Time.deltaTime;
    }

    /// <summary>
    /// Runs in three stages: first serve or start the animation based on `state` and `isDone`,
    /// then, unless the item is still done, the double-tap check that can discard it.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // An empty item or one locked by `RunAnimate` ignores the tap entirely. States 1 to 3 or
        // above 11 pass here but match no branch below, so they go straight to the timing check.
        if (isRunAnimation || state == 0)
            return;

        // Each state branch from here to 11 has the same shape, differing only in the sprite name
        // and the `idFood` numbers it writes.
        if (state == 4)
        {
            // Serving a finished sushi: scans dishes in index order and stops at the first one
            // whose dictionary value is 1, 6, 7 or 8. If none match, nothing changes and `isDone`
            // stays true.
            if (isDone)
            {
                // Assumes the dictionary has keys "Bugger0" up to "Bugger(n−1)" for n =
                // `Dish_Bugger_Num`, and that `ListDish_Bugger` and `Bugger` have at least n
                // entries. Within one i all four values are checked before moving to the next
                // dish.
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    // Dish value 1 becomes 2; the other cases map 6, 7 and 8 to 3, 4 and 5, so
                    // each dish value is advanced in one step.
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        // The sushi child of the dish's `DragOderFood4` component receives the
                        // sprite and food id.
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        // State 4 always uses "sushi-1"; each later state uses the next number.
                        img.sprite = spriteAtlasSushi.GetSprite("sushi-1");

                        dragOderFood.sushi.SetActive(true);
                        // Food id follows idFood = (state − 3) + 8 × (new dish value − 2): here 1
                        // + 8 × 0 = 1. For example, state 6 with a dish at 7, which becomes 4,
                        // gives 3 + 8 × 2 = 19.
                        dragOderFood.idFood = 1;

                        // Called after the dish is filled because it sets `state` to 0 and clears
                        // `isDone`, emptying this item. It also stops this component's coroutines.
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        // Bumps the customer object at the same index to (1.2, 1.1, 1) over 0.2 s,
                        // then the callback scales it back to one over another 0.2 s.
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            // The callback reads `i` when the first tween ends; the loop breaks
                            // right after, so `i` still holds this dish's index then.
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        // Only one dish is served per tap, since `ResetTableSushi` has already
                        // emptied the item.
                        break;
                    }
                    // Dish value 6 becomes 3, and the id moves into the second block of eight: 1 +
                    // 8 × 1 = 9.
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-1");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 9;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    // Dish value 7 becomes 4, giving id 1 + 8 × 2 = 17.
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-1");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 17;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    // Dish value 8 becomes 5, giving id 1 + 8 × 3 = 25.
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-1");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 25;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }

                    
                }
            }
            else
            {
                // Not finished yet: `RunAnimate` locks taps after 0.3 s, and `RunAnimationSushi`
                // plays the clip and marks the item done after 1 s. Both start in the same frame,
                // and `isDone` is still false when control returns, so the tap continues to the
                // timing check below.
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 5)
        {
            // Sushi 2: ids 2, 10, 18 and 26 for dish values that become 2, 3, 4 and 5.
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-2");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 2;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });

                        // Only the case that moves a dish from 1 to 2 advances the tutorial, to
                        // step 8; the other cases in this branch do not touch it.
                        if (TutorialRes4.isTutorial)
                        {
                            TutorialRes4.instance.SetStep(8);
                        }
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-2");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 10;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-2");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 18;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-2");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 26;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 6)
        {
            // Sushi 3: ids 3, 11, 19 and 27, with the sprite "sushi-3".
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-3");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 3;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-3");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 11;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-3");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 19;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-3");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 27;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 7)
        {
            // Sushi 4: ids 4, 12, 20 and 28, with the sprite "sushi-4".
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-4");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 4;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-4");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 12;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-4");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 20;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-4");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 28;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 8)
        {
            // Sushi 5: ids 5, 13, 21 and 29, with the sprite "sushi-5".
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-5");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 5;

                       
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-5");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 13;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-5");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 21;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-5");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 29;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 9)
        {
            // Sushi 6: ids 6, 14, 22 and 30, with the sprite "sushi-6".
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-6");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 6;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-6");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 14;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-6");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 22;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-6");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 30;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 10)
        {
            // Sushi 7: ids 7, 15, 23 and 31, with the sprite "sushi-7".
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-7");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 7;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-7");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 15;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-7");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 23;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-7");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 31;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        else if (state == 11)
        {
            // Sushi 8: ids 8, 16, 24 and 32, the highest ids this method writes.
            if (isDone)
            {
                for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++)
                {
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 1)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 2;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-8");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 8;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 6)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 3;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-8");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 16;
                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 7)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 4;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-8");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 24;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                    if (Manage.SetState_ListDish_Bugger["Bugger" + i] == 8)
                    {
                        Manage.SetState_ListDish_Bugger["Bugger" + i] = 5;
                        DragOderFood4 dragOderFood = Manage.ListDish_Bugger[i].GetComponent<DragOderFood4>();
                        UnityEngine.UI.Image img = dragOderFood.sushi.GetComponent<UnityEngine.UI.Image>();

                        img.sprite = spriteAtlasSushi.GetSprite("sushi-8");

                        dragOderFood.sushi.SetActive(true);
                        dragOderFood.idFood = 32;

                        ResetTableSushi();
                        SoundManager.instance.Sound_TapFood();
                        LeanTween.scale(Manage.Bugger[i].gameObject, new Vector3(1.2f, 1.1f, 1f), .2f).setOnComplete(() =>
                        {
                            LeanTween.scale(Manage.Bugger[i].gameObject, Vector3.one, .2f);
                        });
                        break;
                    }
                }
            }
            else
            {
                StartCoroutine(RunAnimate());
                StartCoroutine(RunAnimationSushi());
            }
        }
        // Still true only when a finished item found no matching dish. After a serve,
        // `ResetTableSushi` has cleared it, so that tap also goes through the timing check.
        if (isDone)
            return;

        // Double-tap detection: a tap more than 0.3 s after the last reset only restarts the
        // timer. For example, with `timeTap` at 2.5 the tap sets it to 0; a second tap 0.2 s later
        // sees 0.2 and falls through to the discard code. Because `RunAnimate` sets its lock only
        // after the same 0.3 s, that second tap still gets past the early return above.
        if (timeTap > 0.3f)
        {
            timeTap = 0;
            return;
        }

        // During tutorial step 9 a quick double tap only advances the tutorial to step 10 and
        // keeps the item.
        if (TutorialRes4.isTutorial && TutorialRes4.CurrentStep == 9)
        {
            TutorialRes4.instance.SetStep(10);
        }
        else
        {
            // Discards the item. Its coroutines are stopped here, and the `RecycleBinSpine`
            // coroutine started next runs on this component, so a later `ResetTableSushi` would
            // stop it too.
            ResetTableSushi();
            StartCoroutine(Manage.RecycleBinSpine());
            // Endless mode records the `NoTrash` error type before reporting the loss; other
            // levels report a loss only when `LevelNoTrash` returns true, and otherwise the
            // discard has no further effect.
            if(GameSetting.isEndlessLv)
            {
                GameSetting.typeError = GameSetting.TypeError.NoTrash;
                TopBar.instance.CallGameLostEndless();
            }
            else if (GameSetting.LevelNoTrash())
            {
                // Flags the loss as a play error before TopBar's game-lost call.
                GameLost.errorPlay = true;
                TopBar.instance.CallGameLost();
            }
        }
    }

    /// <summary>
    /// Plays the making clip for the current sushi kind, then after one second marks the item as
    /// done and unlocks taps.
    /// </summary>
    IEnumerator RunAnimationSushi()
    {
        animate.runtimeAnimatorController = controllerAnim;
        animate.enabled = true;
        // The trigger name uses the same offset as the sprites: state 7 fires "sushi4".
        animate.SetTrigger("sushi" + (state - 3));
        yield return new WaitForSeconds(1f);
        // Disabling the animator stops it from driving the object, and the scale is then set back
        // to one so the item ends at its default size.
        animate.enabled = false;
        transform.localScale = Vector3.one;
        // From now on a tap serves this sushi to a dish instead of restarting the animation.
        isDone = true;
        isRunAnimation = false;


        // Each completed making animation asks the tutorial for step 7 while the tutorial is
        // active.
        if (TutorialRes4.isTutorial)
        {
            TutorialRes4.instance.SetStep(7);
        }
    }

    /// <summary>
    /// Sets the tap lock 0.3 s after a tap, leaving the first 0.3 s open for the double-tap
    /// discard.
    /// </summary>
    IEnumerator RunAnimate()
    {
        yield return new WaitForSeconds(.3f);
        isRunAnimation = true;
    }

    /// <summary>
    /// Returns the item to empty. It is called after a serve, on discard, and from outside through
    /// the public method or the static `intance`.
    /// </summary>
    public void ResetTableSushi()
    {
        // Stops `RunAnimate` and `RunAnimationSushi` first, so a pending one cannot set `isDone`
        // or `isRunAnimation` again after the reset.
        StopAllCoroutines();

        // With `state` at 0, `OnPointerDown` ignores taps until other code gives the item a new
        // state.
        state = 0;
        isError = false;
        isDone = false;
        isRunAnimation = false;
        // Removing the controller as well as disabling the animator means the next
        // `RunAnimationSushi` call must assign `controllerAnim` again, which it does.
        animate.runtimeAnimatorController = null;
        animate.enabled = false;


        // Shows the empty-mat sprite from FoodManage4's atlas lookup, which requires
        // `FoodManage4.instance` to be set.
        image.sprite = FoodManage4.instance.GetSPriteAtlas("mat", 0);
    }
}
