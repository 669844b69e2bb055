/*
 * Plays the game's sound effects through one persistent AudioSource and also offers static helpers
 * that add temporary sources to any object. Awake keeps the first instance alive across scenes and
 * destroys later copies. Start loads the saved sound and music volumes into SettingSoundMusic, and
 * every play method reads volumSound at call time, so volume changes apply to the next sound. Each
 * named method swaps the shared source's clip, so starting one sound cuts off whichever is
 * playing. The static helpers load clips by path from Resources instead of using the assigned
 * fields.
 */
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;
    public static SoundManager instance;

    public AudioSource audio;

    //audio tap
    public AudioClip sound_tap_food;
    public AudioClip sound_tapDrink;
    public AudioClip sound_button_click;
    public AudioClip sound_button_closed;
    public AudioClip sound_cash;
    public AudioClip sound_doneDrink;
    public AudioClip sound_RecycleBin;

    public AudioClip sound_meat;
    public AudioClip sound_cheese;
    public AudioClip sound_salad;
    public AudioClip sound_tomato;

    public AudioClip sound_materialOther;
    public AudioClip sound_iap;
    public AudioClip sound_buyTime;
    public AudioClip sound_clickCoin;
    public AudioClip sound_dish;

    public AudioClip sound_circleTutorial;
    public AudioClip sound_button_play;

    public AudioClip soundCollectGem;
    public AudioClip sound_tapbreak;
    public AudioClip sound_tapKetchup;
    public AudioClip sound_Open_BoxIAP;
    public AudioClip sound_Completed_IAP;

    public AudioClip sound_tap_boost;
    public AudioClip sound_meat_burn;
    public AudioClip sound_meat_done;
    public AudioClip sound_not_enough_coin;
    public AudioClip sound_buy_decorate;

    // New Sounds
    public AudioClip order_complete;
    public AudioClip daily_complete;
    public AudioClip achievement_alert;
    public AudioClip sound_open_gift;

    #region MonoBehaviour functions
    private void Awake()
    {
        // The first SoundManager to wake becomes the global instance and survives scene loads; any
        // copy in a later scene destroys its whole GameObject, so fields assigned on that copy are
        // never used.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Sound and its maximum both come from the same saved key, defaulting to 1 when nothing is
        // stored.
        SettingSoundMusic.volumSound = PlayerPrefsX.GetFloat(GameConstan.valeSound, 1);
        SettingSoundMusic.volumSoundMax = PlayerPrefsX.GetFloat(GameConstan.valeSound, 1);
        // Music is stored at full scale but used at 70 %, e.g. a saved 1 gives 0.7 and a saved 0.5
        // gives 0.35.
        SettingSoundMusic.volumMusic = 0.7f * PlayerPrefsX.GetFloat(GameConstan.valeMusic, 1);
    }
    #endregion

    #region Sound functions
    /// <summary>
    /// Like every method below, this replaces the shared source's clip, turns looping off and sets
    /// the volume before Play, because an earlier looping or boosted sound may have left those
    /// settings changed.
    /// </summary>
    public void SoundFoodClick()
    {
        audio.clip = sound_tap_food;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void SoundBoostClick()
    {
        audio.clip = sound_tap_boost;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void SoundDrinkClick()
    {
        audio.clip = sound_tapDrink;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void SoundButtonClick()
    {
        audio.clip = sound_button_click;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void SoundButtonClosed()
    {
        audio.clip = sound_button_closed;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_cash()
    {
        audio.clip = sound_cash;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_dinkDone()
    {
        audio.clip = sound_doneDrink;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }
    public void Sound_Cheese()
    {
        audio.clip = sound_cheese;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_Meat()
    {
        audio.clip = sound_meat;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_Salad()
    {
        audio.clip = sound_salad;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_Tomato()
    {
        audio.clip = sound_tomato;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_TapFood()
    {
        audio.clip = sound_materialOther;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_BuyIAP()
    {
        audio.clip = sound_iap;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }
    public void Sound_BuyTime()
    {
        audio.clip = sound_buyTime;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }
    public void Sound_ClickCoin()
    {
        audio.clip = sound_clickCoin;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_Dish()
    {
        audio.clip = sound_dish;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_CircleTutorial()
    {
        audio.clip = sound_circleTutorial;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    public void Sound_ButtonPlay()
    {
        audio.clip = sound_button_play;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    /// <summary>
    /// From here on the volume setting is multiplied by 6.5, e.g. a setting of 0.1 becomes 0.65,
    /// and any setting above about 0.154 yields a product above 1.
    /// </summary>
    public void Sound_CollectGem()
    {
        audio.clip = soundCollectGem;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_TapBreak()
    {
        audio.clip = sound_tapbreak;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_TapKetchup()
    {
        audio.clip = sound_tapKetchup;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_OpenBoxIAP()
    {
        audio.clip = sound_Open_BoxIAP;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Complete_IAP()
    {
        audio.clip = sound_Completed_IAP;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Meat_Burn()
    {
        audio.clip = sound_meat_burn;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Meat_Done()
    {
        audio.clip = sound_meat_done;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Not_Enough()
    {
        audio.clip = sound_not_enough_coin;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Buy_Decorate()
    {
        audio.clip = sound_buy_decorate;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Order_Complete()
    {
        audio.clip = order_complete;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }
    public void Daily_Complete()
    {
        audio.clip = daily_complete;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }
    public void Achievement_Alert()
    {
        audio.clip = achievement_alert;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void Sound_Open_Gift()
    {
        audio.clip = sound_open_gift;
        audio.loop = false;
        audio.volume = SettingSoundMusic.volumSound * 6.5f;
        audio.Play();
    }

    public void SoundRecycleBin()
    {
        // Runs as a coroutine on this manager so the bin sound starts half a second after the call
        // instead of at once.
        StartCoroutine(PlaySoundRecycleBin());
    }
    IEnumerator PlaySoundRecycleBin()
    {
        yield return new WaitForSeconds(0.5f);
        audio.clip = sound_RecycleBin;
        audio.loop = false;
        // The clip and settings are applied only after the wait, so another sound played during
        // that half second is replaced when this one starts.
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }

    /// <summary>
    /// Each call adds a new AudioSource to g and removes it once the clip has finished.
    /// The clip path is relative to a Resources folder.
    /// </summary>
    public static void PlaySound(GameObject g, string s)
    {
        // A separate source is added per call so overlapping sounds don't cut each other off the
        // way the shared source does.
        var tempAudio = g.AddComponent<AudioSource>();
        tempAudio.clip = Resources.Load<AudioClip>(s);
        tempAudio.loop = false;
        tempAudio.volume = SettingSoundMusic.volumSound;
        tempAudio.Play();
        // The component is removed once the clip's length has passed; if the path loaded no clip,
        // the delay is 0 and it is removed straight away.
        Destroy(tempAudio, tempAudio.clip != null ? tempAudio.clip.length : 0f);

    }
    /// <summary>
    /// Adds a looping source to g with a clip loaded from Resources by path. No removal is
    /// scheduled here, so the source keeps playing on g until something else stops or removes it.
    /// </summary>
    public static void PlayLoopSound(GameObject g, string s)
    {
        var tempAudio = g.AddComponent<AudioSource>();
        tempAudio.clip = Resources.Load<AudioClip>(s);
        tempAudio.loop = true;
        tempAudio.volume = SettingSoundMusic.volumSound;
        tempAudio.Play();

    }
    #endregion      
}
