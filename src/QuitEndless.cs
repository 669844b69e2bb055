/*
 * Quit dialog for an endless run. It pops in over a fading backdrop, then either ends the run and
 * opens the finish popup, or resumes play. It destroys itself in both cases.
 */
using UnityEngine;
using GameSupport;
using DG.Tweening;
using UnityEngine.UI;

public class QuitEndless : MonoBehaviour {

    [SerializeField]
    Image imgBlack;

    void OnEnable()
    {
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    void Start()
    {
        
    }

    public void ClickBtnOke()
    {
        Time.timeScale = 1;
        GameManage.instance.RemoveCustomer();
        EndlessManager.instance.ShowPopupFinish();
        Destroy(this.gameObject);
    }

    public void ClickClose()
    {
        // Time scale, pause flag and play state are restored together only when the game was
        // paused. Music resumes in every case.
        if (PauseGameControll.inPauseGame == true)
        {
            Time.timeScale = 1;
            PauseGameControll.inPauseGame = false;
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }

        BackgroudMusic.Intance.PlayMusic();

        imgBlack.gameObject.SetActive(false);

        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });
        SoundManager.instance.SoundButtonClosed();
    }
}
