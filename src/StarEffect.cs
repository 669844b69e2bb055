/*
 * Flies a star from its spawn point to a target object, then pulses the target. The parent moves
 * in a straight line to the target over time seconds, while this child first swings sideways and
 * then eases back to the parent's line, so the star traces a curve. When the parent arrives,
 * iTween calls scaleTopbar on this object by name.
 */
using UnityEngine;
using DG.Tweening;

public class StarEffect : MonoBehaviour
{
    public GameObject _target;
    public float speed;
    private int index;
    public float time;

    // Use this for initialization
    private void Start()
    {
        // oncomplete is sent by name to oncompletetarget, so renaming scaleTopbar breaks the call
        // without any compile error.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", _target.transform.position, "islocal", false, "time", time,
            "easetype", iTween.EaseType.linear, "oncomplete", "scaleTopbar", "oncompletetarget", gameObject));
        if (_target.transform.position.x > transform.position.x)
        {
            // The swing goes toward the target's side: 0.3 units over the first quarter of the
            // flight, e.g. 0.25 s of a 1 s flight.
            iTween.MoveBy(gameObject, iTween.Hash("x", 0.3f, "time", time / 4, "easetype", iTween.EaseType.easeOutQuart));
        }
        else
        {
            iTween.MoveBy(gameObject, iTween.Hash("x", -0.3f, "time", time / 4, "easetype", iTween.EaseType.easeOutQuart));
        }
        // Starts once the swing ends and returns local x to 0 over the remaining 75 %, so the
        // child lands on the parent's path exactly as the parent arrives.
        iTween.MoveTo(gameObject, iTween.Hash("x", 0, "islocal", true, "delay", time / 4, "time", time * 0.75f, "easetype",
            iTween.EaseType.easeInCubic));
    }

    private void scaleTopbar()
    {
        iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.3f));
        // Delayed 0.5 s so it begins after the 0.3 s grow-to-1.5 finishes, returning the target to
        // normal scale.
        iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.5f));
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
