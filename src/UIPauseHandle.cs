/*
 * Runs a pause and quit confirmation popup. On enable it shows the dim backdrop, centres itself,
 * pops the panel in with a two-step scale tween and mutes all audio. Yes sends the app to the
 * background on Android, or quits on other platforms. No, Close and the overlay share one hide
 * path: it restores audio, scales the popup out, then resumes play or resets Time.timeScale
 * depending on which manager exists, clears DataManager.showPauseUI and destroys the popup.
 */
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIPauseHandle : MonoBehaviour
{
    public Image imgBlack;
    public GameObject panelObject;
    public Button btnClose;
    public Button btnYes;
    public Button btnNo;
    public Button btnOverlay;

    private void Start()
    {
        // Tapping outside the panel goes through the same handler as No and Close, so it dismisses
        // the popup the same way.
        btnOverlay.onClick.AddListener(OnClickBtnNo);
        btnYes.onClick.AddListener(OnClickBtnYes);
        btnNo.onClick.AddListener(OnClickBtnNo);
        btnClose.onClick.AddListener(OnClickBtnNo);
    }


    void OnEnable()
    {
       
        
        imgBlack.gameObject.SetActive(true);
        transform.localPosition = Vector3.zero;
 
        panelObject.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
        // is 0; the panel overshoots to startScale with OutBack, then settles to realScale.
        panelObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete
        (() =>
        {
            panelObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
        
        // Global listener volume stays at 0 until OnHide sets it back to 1.
        AudioListener.volume = 0f;
    }

    private void OnClickBtnYes()
    {


        if (Application.platform == RuntimePlatform.Android)
        {
            // If the first attempt to move the current activity's task to the back throws, the
            // same call is tried once more; if that also throws, the app quits instead.
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                activity.Call("moveTaskToBack");
            }
            catch (System.Exception)
            {
                try
                {
                    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                    activity.Call("moveTaskToBack");
                }
                catch (System.Exception)
                {
                    Application.Quit();
                }

            }
        }
        else { Application.Quit(); }

        SoundManager.instance.SoundButtonClick();
    }

    private void OnClickBtnNo()
    {
        OnHide();
        SoundManager.instance.SoundButtonClosed();
    }
    void OnHide()
    {
        // The backdrop is hidden at once, while the popup itself shrinks over timeClose.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => 
        {
            // After the close animation, a scene with GameManage resumes only when the state is
            // isPlaying; a scene with UpgradeManage.intance instead gets Time.timeScale reset to
            // 1. The flag is cleared and the object destroyed in every case, even when neither
            // manager exists.
            if (GameManage.instance)
            {
                if (DataManager.GamePlayState == GameSetting.GameState.isPlaying)
                {
                    OnResumeGame();
                }
                else if (DataManager.GamePlayState == GameSetting.GameState.isPause)
                {
                }
            }
            else if (UpgradeManage.intance)
            {
                Time.timeScale = 1f;
            }
            DataManager.showPauseUI = false;
            Destroy(gameObject);
        });
        // Audio comes back immediately, before the close tween finishes.
        AudioListener.volume = 1f;
    }
    void OnResumeGame()
    {
        if (GameManage.instance)
        {
            GameManage.instance.OnResumeGame();
        }
    }

}
