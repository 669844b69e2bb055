/*
 * Flies this object to the top bar's coin icon over time seconds, then pulses the icon up to 0.6
 * scale and back down to 0.43, taking 0.3 seconds each way.
 */
using UnityEngine;
using DG.Tweening;

public class ClaimEffect : MonoBehaviour
{
    public GameObject _target;

    public float speed;

    public float time;

    private int index;

    public Vector3 scaleTarget = Vector3.one;

    private void Start()
    {
        // TopBarMap.instance must already exist when this object starts.
        this._target = TopBarMap.instance.imgCoin.gameObject;
        ShortcutExtensions.DOMove(base.gameObject.transform, this._target.transform.position, this.time, false).OnComplete(delegate
        {
            this.OnScaleTarget();
        });
    }

    private void OnScaleTarget()
    {
        ShortcutExtensions.DOScale(this._target.transform, new Vector3(0.6f, 0.6f, 0.6f), 0.3f).OnComplete(delegate
        {
            ShortcutExtensions.DOScale(this._target.transform, new Vector3(0.43f, 0.43f, 0.43f), 0.3f);
        });
    }
}
