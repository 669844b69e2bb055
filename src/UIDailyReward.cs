/*
 * Runs a daily reward popup that rolls and grants the prize as soon as it is enabled. Opening the
 * chest only reveals that prize. OnEnable pops the chest in, starts the ScaleRuong idle loop,
 * loads chances and amounts from GameSetting and calls OnChooseReward. ShowReward stops the loop
 * through the unScaleRuong flag, hands input from the chest's EventTrigger to the panel's, and
 * animates the reward icon and claim button in. ClosePopup plays the exit and deactivates the
 * object, so the next enable rolls a new reward.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameSupport;

public class UIDailyReward : MonoBehaviour
{
    [SerializeField]
    private Image iconReward;
    [SerializeField]
    private Image iconLuckyBox;
    [SerializeField]
    private Text numberClaim, numberClaim2;
    [SerializeField]
    private Sprite imgCoin, imgGem, boostX2, boostTime, boostNoFire, boostIce, boostCake, boostServer, box3, open3;
    [SerializeField]
    private GameObject btnClaim;
    int level;

    public AudioSource audio;
    public AudioClip soundActive, soundOpen;

    /// <summary>
    /// Set by ShowReward to end the ScaleRuong loop. The loop checks it before each step, so it
    /// stops within one 0.7 second tween.
    /// </summary>
    bool unScaleRuong;

    int numberCoin;
    [SerializeField]
    private GameObject flare1, flare2, light;

    int percentCount;
    /// <summary>
    /// Cumulative roll thresholds for OnChooseReward, in step with numReward: entry i is the
    /// highest roll that still picks reward i.
    /// </summary>
    List<int> percentBox = new List<int>();
    List<int> numReward = new List<int>();

    /// <summary>
    /// OnEnable puts the reward icon back here each time, before ShowReward moves it up to local y
    /// 150.
    /// </summary>
    Vector2 startPosIconReward = new Vector2(0, -7);
    void OnEnable()
    {
        PlayMusic(soundActive);

        iconReward.GetComponent<RectTransform>().anchoredPosition = startPosIconReward;
        // Only the chest's trigger is live at first. ShowReward swaps the two, so the panel's
        // trigger stays off until the chest is opened.
        gameObject.GetComponent<EventTrigger>().enabled = false;
        iconLuckyBox.GetComponent<EventTrigger>().enabled = true;
        // Starts from zero so the chest pops in: up to 1.2 over 0.5 s, back to 0.9, then 1.0.
        iconLuckyBox.transform.localScale = Vector3.zero;
        iconLuckyBox.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(() =>
        {
            iconLuckyBox.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                iconLuckyBox.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                {
                    // A tween from 1 to 1 changes nothing. It only holds for 0.2 s before the idle
                    // loop starts.
                    iconLuckyBox.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                        ScaleRuong();
                    });
                });
            });
        });

        // Both lists must be loaded before OnChooseReward runs, because it indexes entries 0 to 7
        // of each.
        percentBox = GameSetting.percentRewardIAP;
        numReward = GameSetting.rewardDailyRewardIAP;
        // The reward is granted here on enable, whether or not the chest is ever opened.
        OnChooseReward();
    }

    public void ClosePopup()
    {
        btnClaim.SetActive(false);
        // The exit takes 0.6 s: 0.2 s for the icon to fly to local y 330, 0.2 s for the chest to
        // swell to 1.4, and 0.2 s for it to shrink to zero.
        iconReward.gameObject.transform.DOLocalMoveY(330, 0.2f).OnComplete(() =>
        {
            iconReward.gameObject.SetActive(false);
            iconLuckyBox.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f, 1f), 0.2f).OnComplete(() =>
            {
                iconLuckyBox.gameObject.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
                {
                    iconLuckyBox.transform.localScale = Vector3.one;
                    gameObject.SetActive(false);
                });
            });
        });
    }

    /// <summary>
    /// Takes one roll of 0 to 99 (Unity's int Random.Range excludes the upper bound) and walks the
    /// cumulative thresholds in order. For example, with thresholds starting 40, 60, a roll of 52
    /// fails 52 &lt;= 40, passes 52 &lt;= 60, and grants numReward[1] gems. Each booster branch has
    /// a level gate. Below it, OnRewardCoin pays the coin prize instead, so low-level players get
    /// coins more often.
    /// </summary>
    void OnChooseReward()
    {
        int percent = Random.Range(0, 100);

        if (percent <= percentBox[0])
        {
            iconReward.sprite = imgCoin;
            // Coin and gem grants are also reported to UnityAnalyticsManager. Booster grants are
            // not.
            GameConstan.AddCoin(numReward[0], true);
            UnityAnalyticsManager.Coin_earning(numReward[0]);
            numberClaim.text = "x" + numReward[0];

        }
        else if (percent <= percentBox[1])
        {
            iconReward.sprite = imgGem;
            GameConstan.AddGem(numReward[1], true);
            UnityAnalyticsManager.Whisk_earning(numReward[1]);
            numberClaim.text = "x" + numReward[1];
        }
        else if (percent <= percentBox[2])
        {
            // The level is read through GameData here, while randomBoost and OnChooseReward2 read
            // the Levels PlayerPrefs key.
            if (GameData.OnGetLevel() >= 10)
            {
                iconReward.sprite = boostIce;
                GameConstan.AddNumberBoostStopTime(numReward[2]);
                numberClaim.text = "x" + numReward[2];
            }
            else
            {
                OnRewardCoin();
            }
        }
        else if (percent <= percentBox[3])
        {
            if (GameData.OnGetLevel() >= 8)
            {
                iconReward.sprite = boostCake;
                GameConstan.AddNumberCupcake(numReward[3]);
                numberClaim.text = "x" + numReward[3];

                // The cupcake display is refreshed only when a CupcakeManage instance exists.
                if (CupcakeManage.intance)
                {
                    CupcakeManage.intance.UpdateCupcake();
                }
            }
            else
            {
                OnRewardCoin();
            }
        }
        else if (percent <= percentBox[4])
        {
            if (GameData.OnGetLevel() >= 15)
            {
                iconReward.sprite = boostServer;
                GameConstan.AddNumberBoostServeFast(numReward[4]);
                numberClaim.text = "x" + numReward[4];
            }
            else
            {
                OnRewardCoin();
            }
        }
        else if (percent <= percentBox[5])
        {
            if (GameData.OnGetLevel() >= 12)
            {
                iconReward.sprite = boostNoFire;
                GameConstan.AddNumberNotFire(numReward[5]);
                numberClaim.text = "x" + numReward[5];
            }
            else
            {
                OnRewardCoin();
            }
        }
        else if (percent <= percentBox[6])
        {
            if (GameData.OnGetLevel() >= 6)
            {
                iconReward.sprite = boostX2;
                GameConstan.AddNumberDoubleCoin(numReward[6]);
                numberClaim.text = "x" + numReward[6];
            }
            else
            {
                OnRewardCoin();
            }
        }
        else if (percent <= percentBox[7])
        {
            if (GameData.OnGetLevel() >= 19)
            {
                iconReward.sprite = boostTime;
                GameConstan.AddNumberFastCook(numReward[7]);
                numberClaim.text = "x" + numReward[7];
            }
            else
            {
                OnRewardCoin();
            }
        }
    }

    /// <summary>
    /// Fallback for level-locked boosters. It pays the same coin amount as the first band,
    /// numReward[0].
    /// </summary>
    void OnRewardCoin()
    {
        iconReward.sprite = imgCoin;
        GameConstan.AddCoin(numReward[0], true);
        UnityAnalyticsManager.Coin_earning(numReward[0]);
        numberClaim.text = "x" + numReward[0];
    }

    /// <summary>
    /// Picks one of three boosters from a roll of 0 to 99: up to 33 gives double coin, 34 to 66
    /// fast cook, and 67 to 99 no fire. Each is gated at level 6, 19 or 12 and falls back to
    /// numberCoin coins. All three amounts come from GameSetting.rewardLuckyBox[5].
    /// </summary>
    void randomBoost()
    {
        int percent = Random.Range(0, 100);

        if (percent <= 33)
        {
            if (PlayerPrefs.GetInt("Levels") >= 6)
            {
                iconReward.sprite = boostX2;
                GameConstan.AddNumberDoubleCoin(GameSetting.rewardLuckyBox[5]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[5];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }
        }
        else if (percent <= 66)
        {
            if (PlayerPrefs.GetInt("Levels") >= 19)
            {
                iconReward.sprite = boostTime;
                GameConstan.AddNumberFastCook(GameSetting.rewardLuckyBox[5]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[5];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Levels") >= 12)
            {
                iconReward.sprite = boostNoFire;
                GameConstan.AddNumberNotFire(GameSetting.rewardLuckyBox[5]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[5];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }

        }
    }

    /// <summary>
    /// Lucky-box roll. It shows the opened box, flare and light, then maps one roll onto percentBox
    /// with amounts taken from GameSetting.rewardLuckyBox. Low bands give gems or coins, the band
    /// up to percentBox[6] hands off to randomBoost, and later bands give level-gated cupcake, ice
    /// or serve-fast boosters.
    /// </summary>
    void OnChooseReward2()
    {
        iconLuckyBox.sprite = box3;
        flare2.SetActive(true);
        light.SetActive(true);
        int percent = Random.Range(0, 100);
        if (percent <= percentBox[0])
        {
            iconReward.sprite = imgGem;
            GameConstan.AddGem(GameSetting.rewardLuckyBox[0], true);
            UnityAnalyticsManager.Whisk_earning(GameSetting.rewardLuckyBox[0]);
            numberClaim.text = "x" + GameSetting.rewardLuckyBox[0];

        }
        else if (percent <= percentBox[1])
        {
            iconReward.sprite = imgGem;
            GameConstan.AddGem(GameSetting.rewardLuckyBox[1], true);
            UnityAnalyticsManager.Whisk_earning(GameSetting.rewardLuckyBox[1]);
            numberClaim.text = "x" + GameSetting.rewardLuckyBox[1];
        }
        else if (percent <= percentBox[2])
        {
            iconReward.sprite = imgCoin;
            GameConstan.AddCoin(numberCoin, true);
            UnityAnalyticsManager.Coin_earning(numberCoin);
            numberClaim.text = "x" + numberCoin;
        }
        else if (percent <= percentBox[6])
        {
            randomBoost();
        }
        else if (percent <= percentBox[7])
        {
            if (PlayerPrefs.GetInt("Levels") >= 8)
            {
                iconReward.sprite = boostCake;
                GameConstan.AddNumberCupcake(GameSetting.rewardLuckyBox[7]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[7];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }

        }
        else if (percent <= percentBox[8])
        {
            if (PlayerPrefs.GetInt("Levels") >= 10)
            {
                iconReward.sprite = boostIce;
                GameConstan.AddNumberBoostStopTime(GameSetting.rewardLuckyBox[8]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[8];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Levels") >= 15)
            {
                iconReward.sprite = boostServer;
                GameConstan.AddNumberBoostServeFast(GameSetting.rewardLuckyBox[9]);
                numberClaim.text = "x" + GameSetting.rewardLuckyBox[9];
            }
            else
            {
                iconReward.sprite = imgCoin;
                GameConstan.AddCoin(numberCoin, true);
                UnityAnalyticsManager.Coin_earning(numberCoin);
                numberClaim.text = "x" + numberCoin;
            }
        }
    }

    /// <summary>
    /// Idle breathing loop: the chest squashes to 1.02 by 0.97, then stretches to 0.97 by 1.02,
    /// taking 0.7 s each, and recurses from the second tween's callback. Running tweens are not
    /// killed, so the current one finishes after the flag is set.
    /// </summary>
    void ScaleRuong()
    {
        if (unScaleRuong == false)
        {
            iconLuckyBox.transform.DOScale(new Vector3(1.02f, 0.97f, 1f), 0.7f).OnComplete(() =>
            {
                if (unScaleRuong == false)
                {
                    iconLuckyBox.transform.DOScale(new Vector3(0.97f, 1.02f, 1f), 0.7f).OnComplete(() =>
                    {
                        if (unScaleRuong == false)
                        {
                            ScaleRuong();
                        }
                    }
                    );
                }
            });
        }

    }
    /// <summary>
    /// Opens the chest and reveals the reward that OnChooseReward already granted. The icon starts
    /// with zero width, so it unfolds sideways as it rises. It bounces through 1.2, 0.9 and 1.0
    /// over 0.75 s.
    /// </summary>
    public void ShowReward()
    {
        unScaleRuong = true;
        PlayMusic(soundOpen);
        iconLuckyBox.sprite = open3;
        iconLuckyBox.GetComponent<EventTrigger>().enabled = false;
        this.gameObject.GetComponent<EventTrigger>().enabled = true;
        iconReward.gameObject.SetActive(true);
        iconReward.gameObject.transform.localScale = new Vector3(0, 1, 1);
        iconReward.gameObject.transform.DOLocalMove(new Vector3(0, 150, 0), 0.3f);
        iconReward.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.3f).OnComplete(() =>
        {
            iconReward.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                iconReward.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
            });
        });
        // Invoke calls by name, so renaming ScaleButtonClaim without updating this string stops
        // the button from appearing. The 0.2 s delay pops the button in while the icon is still
        // bouncing.
        Invoke("ScaleButtonClaim", 0.2f);
    }
    /// <summary>
    /// The volume setting is read on every play, so a change to it applies from the next clip.
    /// </summary>
    void PlayMusic(AudioClip clip)
    {
        this.audio.clip = clip;
        this.audio.volume = SettingSoundMusic.volumSound;
        this.audio.Play();
    }
    /// <summary>
    /// Starts the button at zero scale and pops it through 1.2, 0.9 and 1.0 over 0.6 s.
    /// </summary>
    void ScaleButtonClaim()
    {
        btnClaim.gameObject.SetActive(true);
        btnClaim.transform.localScale = new Vector3(0f, 0f, 1f);
        btnClaim.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.15f).OnComplete(() =>
        {
            btnClaim.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                btnClaim.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
            });
        });
    }

}
