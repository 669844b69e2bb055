/*
 * Out-of-lives dialog that pops in over a fading black backdrop. It offers three exits: quit to
 * scene 2, which costs a heart outside level 0; buy five hearts for five gems; or close. Its
 * tweens use SetUpdate(true), so they run on unscaled time and still play while Time.timeScale is
 * 0.
 */
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class LostHeart : MonoBehaviour
{
    public Image imgBlack;

    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Grows from zero to startScale with an overshoot, then settles to realScale while the
        // backdrop fades from alpha 0 to fadeAmount.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart)
            .SetEase(Ease.OutBack).SetUpdate(true)
            .OnComplete(() =>
            {
                transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2)
                    .SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade)
                    .SetUpdate(true);
            });
    }
    public void BackMap()
    {
        // Set first so that the scene change and everything after it run at normal speed.
        Time.timeScale = 1;
        // Level 0 records an endless-mode loss and takes no heart. Other levels lose one heart,
        // and the heart animation flag is set only when infinite hearts are not active.
        if (GameSetting.Num_Levels == 0)
        {
            DataSyncUtils.SetInt("LostEndlessLV", 1);
            GameConstan.LostEndlessLV = true;
        }
        else
        {
            TimerHeart.Sub_1Heart();
            HeartAnimationControl.isHeartAnimation = !TimerHeart.CanInfiniteHeart();
        }

        // If no Levels key is saved, the level is set to 1 first. Scene 2 loads either way, and
        // levelScroll below reads the updated level.
        if (!PlayerPrefs.HasKey("Levels"))
        {
            DataSyncUtils.SetInt("Levels", 1);
            GameSetting.Num_Levels = 1;
            loadingDay(transform.root, 0, 2);
        }
        else
        {
            loadingDay(transform.root, 0, 2);
        }

        SoundManager.instance.SoundButtonClick();
        LoadData.levelScroll = GameSetting.Num_Levels;
        GameLost.isGameLost = true;
        MyFirebaseTracking.GamePlayClickQuit();
        MyFirebaseTracking.LevelQuitA();
        MyFirebaseTracking.LevelQuitB();
        MyFirebaseTracking.LevelQuitC();
    }

    /// <summary>
    /// Unpauses only when the pause menu had paused the game. The backdrop hides at once, the
    /// window shrinks, and the object is destroyed when the shrink ends.
    /// </summary>
    public void ClosedPopUp()
    {
        if (PauseGameControll.inPauseGame)
        {
            Time.timeScale = 1;
            PauseGameControll.inPauseGame = false;
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }
        BackgroudMusic.Intance.PlayMusic();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true)
            .OnComplete(() => { Destroy(gameObject); });
        SoundManager.instance.SoundButtonClosed();
    }


    public void ClosedPopUpBuyHeart()
    {
        BackgroudMusic.Intance.PlayMusic();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true)
            .OnComplete(() => { Destroy(gameObject); });
        SoundManager.instance.SoundButtonClosed();
    }

    /// <summary>
    /// Needs at least 5 gems. For example, 7 gems become 2, hearts rise by 5 and the dialog closes
    /// with its animation. With 4 or fewer gems the purchase confirmation opens and the dialog is
    /// destroyed at once, with no close animation.
    /// </summary>
    public void BuyHeart()
    {
        if (GameConstan.GetGem() >= 5)
        {
            GameConstan.AddGem(-5, true);
            UnityAnalyticsManager.Whisk_spending(-5);
            GameConstan.AddHeart(5);
            imgBlack.gameObject.SetActive(false);
            transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true)
                .OnComplete(() => { Destroy(gameObject); });
        }
        else
        {
            GameSetting.ShowConfirmIAP(true);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Coroutine that puts the loading prefab under the Canvas and waits time seconds. It then
    /// gives the async load of idScene to LoadingAnimation and yields every frame until the load is
    /// done.
    /// </summary>
    System.Collections.IEnumerator LoadNewScene(int time, int idScene)
    {
        GameObject loading = Instantiate(Resources.Load("Prefab/loading"))as GameObject;
        loading.transform.parent = GameObject.Find("Canvas").transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(time);
      
        AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(idScene);
        loading.GetComponentInChildren<LoadingAnimation>().async = async;
        while (!async.isDone)
        {
            yield return null;
        }
    }

    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        GameSupport.GameSupportUI.OnLoadNextScene(nextScene);
    }

    /// <summary>
    /// gemChoose is set before the shop opens, so the shop reads the flag already set.
    /// </summary>
    public void gemPopupShow()
    {
        GameConstan.gemChoose = true;
        GameSetting.ShopShow();
    }
}
