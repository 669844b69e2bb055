/*
 * Plays the end-of-level win sequence and, when enabled, a pantry prize animation, then hands off
 * to the gameWin panel. Start computes the coin bonus, adds the won coins to the pantry total,
 * marks the game as over, and picks one of two paths from GameData.changeCoinPantry. On the pantry
 * path, the banner and a character hop lead into OnShowPantryPrizeEffect, whose repeating coin
 * spawner ends in OnShowLevelComplete and then AciteGameWin. On the other path,
 * OnPlayAnimationGameWin animates the banner while a 4 second Invoke swaps to gameWin. The
 * callbacks share startPos, the character positions and the coin counter numObjectEffect.
 */
using UnityEngine;
using GameSupport;
using UnityEngine.UI;
using DG.Tweening;

public class AnimationWin : MonoBehaviour
{
    public GameObject gameWin;
    public GameObject txtKitchen;
    public GameObject txtCzare;
    public RectTransform rectLevelComplete;
    public GameObject txtLevelComplete;
    public GameObject character;

    #region Pantry Prize Effect
    [Header("Pantry Prize Effect")]
    [SerializeField]
    private Image imgTopPantryPrize;
    [Header("Pantry Prize Effect")]
    [SerializeField]
    private Image imgCoin;
    [SerializeField]
    private Text txtPantryPrize;
    [SerializeField]
    private Text txtCoin;
    [SerializeField]
    private GameObject prefabEffect;
    [SerializeField]
    private GameObject animationPantryParent;
    [SerializeField]
    private Transform parentEffect;
    [SerializeField]
    private Transform[] followPath;
    /// <summary>
    /// Coin icon counter. Each spawn and each landing adds 1. OnCreateEffectPantry uses it to stop
    /// spawning at eight and to spot the first landing after that.
    /// </summary>
    private int numObjectEffect;
    /// <summary>
    /// World-space waypoints for the flying coins, filled from followPath in OnInitData. It has
    /// nine slots.
    /// </summary>
    private Vector3[] listFolloPath = new Vector3[9];
    /// <summary>
    /// Static, and reset to 0 at the top of every Start, so it always holds the bonus of the latest
    /// win screen.
    /// </summary>
    public static int totalCoinBonus = 0;
    #endregion

    #region UNITY

    /// <summary>
    /// Local position 800 units above centre, where the banner starts and where it returns.
    /// </summary>
    Vector2 startPos = new Vector2(0, 800);
    private void Start()
    {
        totalCoinBonus = 0;
        if (GameSetting.PercentTotalCoin > 0)
        {
            // An integer percentage that rounds down. At 10 percent, 250 coins gives 25 and 7
            // coins gives 0.
            totalCoinBonus = (GameSetting.Current_Coins * GameSetting.PercentTotalCoin) / 100;
        }

        OnInitData();
        GameManage.instance.CancelInvokeCharacter();
        GameManage.instance._checkGameOver = false;
        character.SetActive(false);
        // The boost buttons in this document reject clicks unless the state is isPlaying, so this
        // stops them during the win screen.
        GameSetting._gameState = GameSetting.GameState.isGameover;

        // Order Pantry Take Place enable from level >= 16
        if (GameConstan.GetLevelUnlock() > 15)
        {
            // Once the "first_time_unlock_pantry" key exists, the pantry total grows without
            // limit. Before that, it is capped at totalCoinPantryLevel2.
            if (PlayerPrefs.HasKey("first_time_unlock_pantry"))
            {
                GameData.totalCoinPantry += GameSetting.Current_Coins + totalCoinBonus;
            }
            else
            {
                int numberCoinWin = GameSetting.Current_Coins + totalCoinBonus;
                // Example: with a cap of 500, a pantry of 400 and 150 won, the sum 550 reaches the
                // cap, so the total becomes exactly 500.
                if (numberCoinWin + GameData.totalCoinPantry >= GameSetting.totalCoinPantryLevel2)
                {
                    GameData.totalCoinPantry = GameSetting.totalCoinPantryLevel2;
                }
                else
                {
                    GameData.totalCoinPantry += numberCoinWin;
                }
            }
        }

        // On the pantry path, AciteGameWin is not on a timer. It is reached later from
        // OnShowLevelComplete.
        if (GameData.changeCoinPantry)
        {
            rectLevelComplete.transform.localPosition = startPos;
            rectLevelComplete.DOAnchorPos(Vector3.zero, 0.7f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {

                character.SetActive(true);
                character.transform.localPosition = new Vector3(-380, -705, 1);
                // Three chained moves make a hop: up from y -705 to -385 in 0.3 s, a dip to -410,
                // then a settle at -393.
                LeanTween.moveLocal(character, new Vector2(-380, -385), 0.3f).setOnComplete(() =>
                {
                    LeanTween.moveLocal(character, new Vector2(-380, -410), 0.2f).setOnComplete(() =>
                    {
                        LeanTween.moveLocal(character, new Vector2(-380, -393), 0.1f).setOnComplete(() =>
                        {
                            OnShowPantryPrizeEffect();
                        });
                    });
                });
            });
        }
        else
        {
            // The 4 second handoff runs whether or not the banner animation below has finished.
            Invoke("AciteGameWin", 4f);
            OnHidePantryPrizeEffect();
            OnPlayAnimationGameWin();
        }
    }

    /// <summary>
    /// Each frame, removes any tutorial overlay still alive and clears its isTutorial flag, so no
    /// tutorial stays over the win screen.
    /// </summary>
    private void Update()
    {
        if (TutorialBurn.intance != null)
        {
            TutorialBurn.isTutorial = false;
            Destroy(TutorialBurn.intance.gameObject);
        }

        if (TutorialCustomer.intance != null)
        {
            Destroy(TutorialCustomer.intance.gameObject);
            TutorialCustomer.isTutorial = false;
        }

        if (TutorialTrash.intance != null)
        {
            TutorialTrash.isTutorial = false;
            Destroy(TutorialTrash.intance.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// SetUpdate(true) runs the banner tweens on unscaled time. Once the character settles, the
    /// banner waits 1.5 s, slides back to startPos and hides the character.
    /// </summary>
    void OnPlayAnimationGameWin()
    {
        rectLevelComplete.transform.localPosition = startPos;
        rectLevelComplete.DOAnchorPos(Vector3.zero, 0.7f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            LeanTween.moveLocalX(txtLevelComplete, 0f, 0.8f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
        {
            character.SetActive(true);
            character.transform.localPosition = new Vector3(-380, -705, 1);
            LeanTween.moveLocal(character, new Vector2(-380, -385), 0.3f).setOnComplete(() =>
            {
                LeanTween.moveLocal(character, new Vector2(-380, -410), 0.2f).setOnComplete(() =>
                {
                    LeanTween.moveLocal(character, new Vector2(-380, -393), 0.1f).setOnComplete(() =>
                    {
                        rectLevelComplete.DOAnchorPos(startPos, 0.7f).SetEase(Ease.OutBack).SetDelay(1.5f).SetUpdate(true).OnComplete(() =>
                        {
                            character.SetActive(false);
                        });
                    });
                });
            });

        });
        });
    }

    void AciteGameWin()
    {
        gameWin.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Last step of the pantry path: the text slides to x 0, the banner retracts after 1.5 s, and
    /// then gameWin takes over.
    /// </summary>
    void OnShowLevelComplete()
    {
        txtLevelComplete.transform.DOLocalMoveX(0, 0.8f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            rectLevelComplete.DOAnchorPos(startPos, 0.7f).SetEase(Ease.OutBack).SetDelay(1.5f).SetUpdate(true).OnComplete(() =>
            {
                character.SetActive(false);
                AciteGameWin();
            });
        });
    }

    #region Pantry Prize Effect
    /// <summary>
    /// Must run before any coin flies, because DOPath reads listFolloPath.
    /// </summary>
    void OnInitData()
    {
        txtPantryPrize.text = GameData.totalCoinPantry.ToString();
        txtCoin.text = "+" + (GameSetting.Current_Coins + totalCoinBonus);

        for (int i = 0; i < followPath.Length; i++)
        {
            listFolloPath[i] = followPath[i].position;
        }
    }

    /// <summary>
    /// The coin label is animated between the won amount and 0 over 2 s. After that, the pantry
    /// image replaces the coin image and the pantry label counts from 0 to the new total over 1 s.
    /// </summary>
    private void OnShowPantryPrizeEffect()
    {
        // Create effect icon coin fly to top
        InvokeRepeating("OnCreateEffectPantry", 0, 0.15f);
        // Play count coins prize
        GameSupportUI.OnPlayCountEffect(GameSetting.Current_Coins + totalCoinBonus, 0, 2f, txtCoin, "+", () =>
        {
            imgTopPantryPrize.gameObject.SetActive(true);
            imgCoin.gameObject.SetActive(false);
            GameSupportUI.OnPlayCountEffect(0, GameData.totalCoinPantry, 1, txtPantryPrize, string.Empty);
        });
    }

    private void OnCreateEffectPantry()
    {
        numObjectEffect++;
        // Calls 1 to 8 run at 0, 0.15, … 1.05 s. The eighth call cancels the repeat, so eight
        // coins are made.
        if (numObjectEffect >= 8)
        {
            CancelInvoke("OnCreateEffectPantry");
        }

        GameObject iconCoin = Instantiate(prefabEffect); // Spawn prefab
        iconCoin.transform.SetParent(parentEffect);
        iconCoin.SetActive(true);
        iconCoin.transform.localPosition = Vector3.zero;
        iconCoin.transform.localScale = Vector3.one;

        // Move along the initialised path
        Image imgEffect = iconCoin.GetComponent<Image>();
        // A 1.5 s CatmullRom path at resolution 10. The red colour only tints the path gizmo.
        iconCoin.transform.DOPath(listFolloPath, 1.5f, PathType.CatmullRom, PathMode.Ignore, 10, Color.red).OnComplete(() =>
        {
            // The first coin finishes fading at 1.7 s, after the last spawn at 1.05 s. It reads 8
            // and pushes the counter to 9, so later coins read 9, 10 and so on.
            imgEffect.DOFade(0f, 0.2f).OnComplete(() =>
            {

                // Only the first coin to land once all eight are out shows the level complete.
                if (numObjectEffect++ == 8)
                {
                    //Show levelcomplete
                    DOVirtual.DelayedCall(2f, () =>
                    {
                        // The 2 s delay ignores time scale. The pantry panel is hidden as the
                        // level-complete text starts.
                        OnShowLevelComplete();
                        OnHidePantryPrizeEffect();
                    }, true);
                }
                Destroy(imgEffect.gameObject);
            });
        });
    }

    private void OnHidePantryPrizeEffect()
    {
        animationPantryParent.SetActive(false);
    }

    #endregion
}
