/*
 * Auto-scrolls a ScrollRect from top to bottom at a constant speed and loops with a half-second
 * pause while the text is hidden. Holding a pointer on it stops the motion. Releasing restarts the
 * tween from the current position, with a duration that matches the distance left. _tween and
 * _delay are killed on press and on destroy, so their callbacks stop with the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollFx : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private ScrollRect scroll;

    [SerializeField] private Text txtContent;

    private float TimeTotal = 60;
    public float TimeCurrent;
    public Tweener _tween;
    private Tween _delay;

    void OnEnable()
    {
        scroll.verticalNormalizedPosition = 1;
        // At the top (position 1) this gives the full 60 s.
        TimeCurrent = (TimeTotal * scroll.verticalNormalizedPosition);
        StartScroll();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        _tween.Kill();
        _delay.Kill();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The duration is proportional to the distance left; released halfway (0.5), the scroll
        // finishes in 30 s, so the speed stays the same.
        TimeCurrent = (TimeTotal * scroll.verticalNormalizedPosition);
        StartScroll();
    }

    void StartScroll()
    {
        _tween.Kill();
        // Counts from how far down the view already is (1 - position) up to 1 and writes 1 - count
        // back, so the view moves from where it is to the bottom (0).
        _tween = DOVirtual.Float(1 - scroll.verticalNormalizedPosition, 1, TimeCurrent, count =>
            {
                scroll.verticalNormalizedPosition = 1 - count;
            }).SetUpdate(UpdateType.Normal)
            .OnComplete(() =>
            {
                txtContent.gameObject.SetActive(false);
                // The true flag makes the pause ignore timeScale; afterwards the view resets to
                // the top with the full duration and starts again.
                _delay = DOVirtual.DelayedCall(0.5f, () =>
                {
                    TimeCurrent = TimeTotal;
                    txtContent.gameObject.SetActive(true);
                    scroll.verticalNormalizedPosition = 1;
                    StartScroll();
                }, true);
            });
    }
    void OnDestroy()
    {
        _tween.Kill();
        _delay.Kill();
    }
}
