/*
 * Shows the level goal when play starts. On enable it picks icons, sprites and a count for the
 * goal type in GameSetting.isFinish. On Start it slides into place, plays a goal sound and then
 * shakes each visible goal icon in turn, flying a copy of each one to its destination marker. The
 * steps are chained by timers, not direct calls: Start schedules startPOP, SoundGoalPlay and
 * MovePopup by name with Invoke, and each iTween shake names the next method as its oncomplete
 * callback. After five seconds MovePopup tilts the popup away, hides it and calls SetStep on
 * whichever tutorial is active.
 */
using System.Collections;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GoalPopup : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Goal icon next to the count text; it flies to desFinish. Its parent is moved to center when
    /// the restriction icon and plus sign are hidden.
    /// </summary>
    [SerializeField]
    private Image imgFinish;

    /// <summary>
    /// Second goal icon, which some goal types give the heart or dish-spoon sprite; it shakes first
    /// in startPOP and its copy flies to desCoin.
    /// </summary>
    [SerializeField]
    private Image imgConis;

    /// <summary>
    /// Restriction icon (no-angry, no-fire or icontr); it shakes last in startPOP and its copy
    /// flies to desIcon.
    /// </summary>
    [SerializeField]
    private Image imgIcon;

    /// <summary>
    /// Plus sign between the goal and the restriction; it is only ever hidden here, always together
    /// with imgIcon.
    /// </summary>
    [SerializeField]
    private Image imgPlus;

    /// <summary>
    /// Targets for the flying copies; each one gets a bounce that shrinks back from 1.3 times scale
    /// when its copy lands (see onComplete).
    /// </summary>
    [SerializeField]
    private GameObject desFinish;

    [SerializeField]
    private GameObject desCoin;

    [SerializeField]
    private GameObject desIcon;

    public Text levelText;

    public Text goldText;

    /// <summary>
    /// Count shown beside imgFinish, written as "x" plus either the customer count or the level
    /// time.
    /// </summary>
    public Text finish;

    /// <summary>
    /// Local position given to imgFinish's parent by the layouts that hide imgIcon and imgPlus.
    /// </summary>
    private Vector3 center;

    /// <summary>
    /// Stagger counter for startPOP: each visible icon adds 1, which gives shake delays of 0, 0.5
    /// and 1 second.
    /// </summary>
    private float time;

    /// <summary>
    /// SetActive(false) does not return, so the layout below still runs. Start, which drives every
    /// animation and sound, only runs once the object is active.
    /// </summary>
    private void OnEnable()
    {
        if (GameSetting.HasTutorial())
        {
            base.gameObject.SetActive(false);
        }

        center = new Vector3(-20, -31, 0);
        // Cases 1–4, 10 and 18 hide imgIcon and imgPlus and recentre imgFinish's parent. Cases 5
        // and 9 show imgIcon. The other cases leave both as the scene or an earlier enable left
        // them. Sprites are only assigned, never reset, so an image a case does not touch keeps
        // its earlier sprite. A value outside 1–20 changes nothing.
        switch (GameSetting.isFinish)
        {
            case 1:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                // Shows CUS_NUM next to whatever sprite imgFinish already has; for example, 12 is
                // shown as "x12".
                finish.text = "x" + GameSetting.CUS_NUM;
                imgFinish.transform.parent.localPosition = center;
                break;
            case 2:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                // Switches imgFinish to the timer sprite and shows TIME_LEVEL as the count.
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgFinish.transform.parent.localPosition = center;
                break;
            case 3:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                // Only imgConis changes, to the heart sprite; the count is still CUS_NUM.
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgFinish.transform.parent.localPosition = center;
                finish.text = "x" + GameSetting.CUS_NUM;
                break;
            case 4:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgFinish.transform.parent.localPosition = center;
                finish.text = "x" + GameSetting.CUS_NUM;
                break;
            case 5:
                // Shows the customer count with a visible no-angry icon; imgFinish's parent keeps
                // its scene position.
                imgIcon.gameObject.SetActive(true);
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-angry");
                finish.text = "x" + GameSetting.CUS_NUM;
                break;
            case 6:
                // Cases 6–8 show a timer count with a restriction sprite; imgIcon's active state
                // is not changed here.
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-fire");

                break;
            case 7:
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/icontr");

                break;
            case 8:
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-angry");

                break;
            case 9:
                imgIcon.gameObject.SetActive(true);
                imgIcon.sprite = Resources.Load<Sprite>("Icon/icontr");
                finish.text = "x" + GameSetting.CUS_NUM;
                break;
            // Timer and heart together with the restriction row hidden; this is the only recentred
            // layout that sets both sprites.
            case 10:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgFinish.transform.parent.localPosition = center;
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                break;
            case 11:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-fire");

                break;
            case 12:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/icontr");

                break;
            case 13:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-angry");

                break;
            case 14:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-angry");

                break;
            case 15:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/icontr");
                break;
            case 16:
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/icontr");
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");

                break;
            case 17:
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-fire");
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                break;
            case 18:
                imgIcon.gameObject.SetActive(false);
                imgPlus.gameObject.SetActive(false);
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgConis.sprite = Resources.Load<Sprite>("Icon/dish-spoon");
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                imgFinish.transform.parent.localPosition = center;
                break;
            case 19:
                finish.text = "x" + GameSetting.CUS_NUM;
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-fire");

                break;
            case 20:
                finish.text = "x" + GameSetting.TIME_LEVEL;
                imgConis.sprite = Resources.Load<Sprite>("Icon/heart");
                imgIcon.sprite = Resources.Load<Sprite>("Icon/no-angry");
                imgFinish.sprite = Resources.Load<Sprite>("Icon/timer");
                break;
        }
    }

    /// <summary>
    /// Flies a copy of obj's sprite to Destination and leaves obj where it is. The copy is a new
    /// Image inside a new wrapper object under obj's parent. The wrapper makes the straight flight,
    /// and the copy's own moves add a wind-up on top of it.
    /// </summary>
    void makeObjectPOP(GameObject obj, GameObject Destination)
    {
        GameObject objFather = new GameObject("parente");
        GameObject objDeply = new GameObject("clone");
        objDeply.AddComponent<Image>();
        objDeply.GetComponent<Image>().sprite = obj.GetComponent<Image>().sprite;
        var tf = objDeply.transform;
        // The wrapper keeps its world position at the origin when reparented. The copy is then
        // placed at world zero, so it sits on the wrapper's pivot and follows it when the wrapper
        // moves to obj's position.
        objFather.transform.SetParent(obj.transform.parent);
        tf.SetParent(objFather.transform);
        tf.localScale = obj.transform.localScale;
        tf.position = Vector3.zero;
        tf.rotation = Quaternion.Euler(Vector3.zero);
        objFather.transform.position = obj.transform.position;
        // Reparenting can change the wrapper's local scale to keep its world scale. Forcing it to
        // one makes the copy's scale, copied from obj, match obj's.
        objFather.transform.localScale = Vector3.one;
        // Passed to onComplete so that it knows which wrapper to destroy and which destination to
        // bounce.
        Hashtable data = new Hashtable();
        data.Add("obj", objFather);
        data.Add("des", Destination);
        // The copy pulls back 0.2 on x for 0.3 s, then returns 0.2 with an accelerating ease over
        // 0.2 s. Its net offset is zero at 0.5 s, the moment the wrapper's linear flight ends.
        iTween.MoveBy(objDeply, iTween.Hash("x", -0.2f, "time", 0.3f));
        iTween.MoveBy(objDeply, iTween.Hash("x", 0.2f, "time", 0.2f, "delay", 0.3f, "easetype",
            iTween.EaseType.easeInCubic));

        // iTween sends the oncomplete method name to this popup's gameObject. That is how the
        // private onComplete is reached, and renaming it silently stops the landing bounce and the
        // cleanup.
        iTween.MoveTo(objFather, iTween.Hash("position", Destination.transform.position, "islocal", false, "time", 0.5f,
            "oncomplete", "onComplete", "oncompletetarget", gameObject, "oncompleteparams", data,
            "easetype", iTween.EaseType.linear));
        // Shrinks the copy to 0.7 during the 0.5 s flight.
        iTween.ScaleTo(objDeply, iTween.Hash("scale", Vector3.one * 0.7f, "time", 0.5f));
    }

    /// <summary>
    /// Runs when a wrapper arrives. Destination springs from 1.3 times scale back to its own scale
    /// over 0.5 s, and destroying the wrapper also removes the copy inside it.
    /// </summary>
    private void onComplete(object param)
    {
        Hashtable param1 = (Hashtable) param;
        GameObject objFather = (GameObject) param1["obj"];
        GameObject des = (GameObject) param1["des"];
        iTween.ScaleFrom(des, iTween.Hash("scale", Vector3.one * 1.3f, "time", 0.5f));
        Destroy(objFather);
    }

    /// <summary>
    /// These three methods are the oncomplete targets named in startPOP; each one starts the flight
    /// for one icon.
    /// </summary>
    private void finishAnim()
    {
        makeObjectPOP(imgFinish.gameObject, desFinish);
    }

    private void coinAnim()
    {
        makeObjectPOP(imgConis.gameObject, desCoin);
    }

    private void iconAnim()
    {
        makeObjectPOP(imgIcon.gameObject, desIcon);
    }

    /// <summary>
    /// Shakes each active icon in the order coins, finish, icon. Each tween reads time when it is
    /// created, so resetting time to zero at the end only prepares the next call. With all three
    /// visible, the 0.5 s shakes start at 0, 0.5 and 1 s, so each copy leaves just as the next icon
    /// starts to shake. With imgConis hidden, finish starts at 0 s and icon at 0.5 s.
    /// </summary>
    private void startPOP()
    {
        if (imgConis.gameObject.activeSelf)
        {
            // A 15-degree shake around z; when it ends, iTween calls coinAnim on this object.
            iTween.ShakeRotation(imgConis.gameObject, iTween.Hash("delay",
                time * 0.5f, "amount", new Vector3(0, 0, 15), "time", 0.5f, "oncomplete", "coinAnim", "oncompletetarget",
                gameObject));
            time += 1;
        }

        if (imgFinish.gameObject.activeSelf)
        {
            iTween.ShakeRotation(imgFinish.gameObject, iTween.Hash("delay",
                time * 0.5f, "amount", new Vector3(0, 0, 15), "time", 0.5f, "oncomplete", "finishAnim", "oncompletetarget",
                gameObject));
            time += 1;
        }

        if (imgIcon.gameObject.activeSelf)
        {
            iTween.ShakeRotation(imgIcon.gameObject, iTween.Hash("delay",
                time * 0.5f, "amount", new Vector3(0, 0, 15), "time", 0.5f, "oncomplete", "iconAnim", "oncompletetarget",
                gameObject));
            time += 1;
        }

        time = 0;
    }

    void Start()
    {
        // The label is the localized text for key 551 plus the level number; a bonus level
        // replaces the whole label.
        levelText.text = LocalizationText.GetText("551") + " " + GameSetting.Num_Levels;
        if (GameSetting.isBonusLevel)
            levelText.text = "Bonus Level";
        goldText.text = "x" + GameSetting.STAR1;
        // Timeline: the sound plays at 0.6 s, the slide ends at 1 s and startPOP runs at 1.5 s.
        // With three icons the last one shakes from 2.5 to 3 s, flies until 3.5 s and bounces
        // until 4 s, so every pop ends before MovePopup starts at 5 s.
        LeanTween.moveLocal(gameObject, Vector3.zero, 1f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            Invoke("startPOP", 0.5f);
        });
        LeanTween.rotateLocal(this.gameObject, Vector3.zero, 1f);

        // Invoke calls methods by name, so SoundGoalPlay and MovePopup must keep these names.
        Invoke("SoundGoalPlay", 0.6f);
        Invoke("MovePopup", 5f);
    }
    
    /// <summary>
    /// Tilts 8 degrees over 0.3 s, then slides to local (1024, 768) with an easeInBack curve over
    /// 0.5 s, then hides the popup.
    /// </summary>
    void MovePopup()
    {
        LeanTween.rotateLocal(this.gameObject, new Vector3(0,0,8), 0.3f).setOnComplete(
            ()=>
            {
                LeanTween.moveLocal(this.gameObject, new Vector3(1024, 768, 0), 0.5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    this.gameObject.SetActive(false);
                    // Only the first tutorial in this chain with its isTutorial flag set gets
                    // SetStep with its current step. If several flags are set at once, the order
                    // decides which one runs.
                    if (TutorialController.isTutorial)
                    {
                        TutorialController.instance.SetStep(TutorialController.CurrentStep);
                    }
            
                    else if (TutorialRestaurant1.isTutorial)
                    {
                        TutorialRestaurant1.instance.SetStep(TutorialRestaurant1.CurrentStep);
                    }
            
                    else if (TutorialRes2.isTutorial)
                    {
                        TutorialRes2.instance.SetStep(TutorialRes2.CurrentStep);
                    }
            
                    else if (TutorialRes3.isTutorial)
                    {
                        TutorialRes3.instance.SetStep(TutorialRes3.CurrentStep);
                    }
            
                    else if (TutorialRes4.isTutorial)
                    {
                        TutorialRes4.instance.SetStep(TutorialRes4.CurrentStep);
                    }
            
                    else if (TutorialRes6.isTutorial)
                    {
                        TutorialRes6.instance.SetStep(TutorialRes6.CurrentStep);
                    }
                    
                    else if (TutorialRes7.isTutorial)
                    {
                        TutorialRes7.instance.SetStep(TutorialRes7.CurrentStep);
                    }
                }
                );
            }
                );
        
        
    }

    /// <summary>
    /// Plays one non-looping sound at the saved sound volume: goal_screen_1 for types 1–4, 10 and
    /// 18, goal_screen_2 for the rest up to 20, and nothing for other values. Each call adds a new
    /// AudioSource component to the popup.
    /// </summary>
    void SoundGoalPlay()
    {
        switch (GameSetting.isFinish)
        {
            case 1:
                AudioSource soundWin = gameObject.AddComponent<AudioSource>();
                soundWin.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin.loop = false;
                soundWin.volume = SettingSoundMusic.volumSound;
                soundWin.Play();
                break;
            case 2:
                AudioSource soundWin1 = gameObject.AddComponent<AudioSource>();
                soundWin1.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin1.loop = false;
                soundWin1.volume = SettingSoundMusic.volumSound;
                soundWin1.Play();
                break;
            case 3:
                AudioSource soundWin2 = gameObject.AddComponent<AudioSource>();
                soundWin2.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin2.loop = false;
                soundWin2.volume = SettingSoundMusic.volumSound;
                soundWin2.Play();
                break;
            case 4:
                AudioSource soundWin3 = gameObject.AddComponent<AudioSource>();
                soundWin3.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin3.loop = false;
                soundWin3.volume = SettingSoundMusic.volumSound;
                soundWin3.Play();
                break;
            case 5:
                AudioSource soundWin4 = gameObject.AddComponent<AudioSource>();
                soundWin4.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin4.loop = false;
                soundWin4.volume = SettingSoundMusic.volumSound;
                soundWin4.Play();
                break;
            case 6:
                AudioSource soundWin5 = gameObject.AddComponent<AudioSource>();
                soundWin5.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin5.loop = false;
                soundWin5.volume = SettingSoundMusic.volumSound;
                soundWin5.Play();
                break;
            case 7:
                AudioSource soundWin6 = gameObject.AddComponent<AudioSource>();
                soundWin6.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin6.loop = false;
                soundWin6.volume = SettingSoundMusic.volumSound;
                soundWin6.Play();
                break;
            case 8:
                AudioSource soundWin7 = gameObject.AddComponent<AudioSource>();
                soundWin7.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin7.loop = false;
                soundWin7.volume = SettingSoundMusic.volumSound;
                soundWin7.Play();
                break;
            case 9:
                AudioSource soundWin8 = gameObject.AddComponent<AudioSource>();
                soundWin8.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin8.loop = false;
                soundWin8.volume = SettingSoundMusic.volumSound;
                soundWin8.Play();
                break;
            case 10:
                AudioSource soundWin9 = gameObject.AddComponent<AudioSource>();
                soundWin9.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin9.loop = false;
                soundWin9.volume = SettingSoundMusic.volumSound;
                soundWin9.Play();
                break;
            case 11:
                AudioSource soundWin10 = gameObject.AddComponent<AudioSource>();
                soundWin10.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin10.loop = false;
                soundWin10.volume = SettingSoundMusic.volumSound;
                soundWin10.Play();
                break;
            case 12:
                AudioSource soundWin11 = gameObject.AddComponent<AudioSource>();
                soundWin11.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin11.loop = false;
                soundWin11.volume = SettingSoundMusic.volumSound;
                soundWin11.Play();
                break;
            case 13:
                AudioSource soundWin12 = gameObject.AddComponent<AudioSource>();
                soundWin12.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin12.loop = false;
                soundWin12.volume = SettingSoundMusic.volumSound;
                soundWin12.Play();
                break;
            case 14:
                AudioSource soundWin13 = gameObject.AddComponent<AudioSource>();
                soundWin13.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin13.loop = false;
                soundWin13.volume = SettingSoundMusic.volumSound;
                soundWin13.Play();
                break;
            case 15:
                AudioSource soundWin14 = gameObject.AddComponent<AudioSource>();
                soundWin14.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin14.loop = false;
                soundWin14.volume = SettingSoundMusic.volumSound;
                soundWin14.Play();
                break;
            case 16:
                AudioSource soundWin15 = gameObject.AddComponent<AudioSource>();
                soundWin15.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin15.loop = false;
                soundWin15.volume = SettingSoundMusic.volumSound;
                soundWin15.Play();
                break;
            case 17:
                AudioSource soundWin16 = gameObject.AddComponent<AudioSource>();
                soundWin16.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin16.loop = false;
                soundWin16.volume = SettingSoundMusic.volumSound;
                soundWin16.Play();
                break;
            case 18:
                AudioSource soundWin17 = gameObject.AddComponent<AudioSource>();
                soundWin17.clip = Resources.Load<AudioClip>("Music/goal_screen_1");
                soundWin17.loop = false;
                soundWin17.volume = SettingSoundMusic.volumSound;
                soundWin17.Play();
                break;
            case 19:
                AudioSource soundWin18 = gameObject.AddComponent<AudioSource>();
                soundWin18.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin18.loop = false;
                soundWin18.volume = SettingSoundMusic.volumSound;
                soundWin18.Play();
                break;
            case 20:
                AudioSource soundWin19 = gameObject.AddComponent<AudioSource>();
                soundWin19.clip = Resources.Load<AudioClip>("Music/goal_screen_2");
                soundWin19.loop = false;
                soundWin19.volume = SettingSoundMusic.volumSound;
                soundWin19.Play();
                break;
        }
    }

    /// <summary>
    /// The body is empty. Implementing the interface makes presses on the popup stop here, so they
    /// do not bubble up to handlers on its parents.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
