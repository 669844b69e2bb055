/*
 * Plays a looping button animation every three seconds. Background dips, shrinks to 0.8 and tilts
 * over one second, then rocks back and returns to its start position and full scale with an
 * elastic bounce.
 */
using UnityEngine;

public class TryButtonAnimation : MonoBehaviour
{
    [SerializeField] GameObject Background, Content;
    float time = 1f;

    void Start()
    {
        InvokeRepeating("Anim", 0, 3);
    }

    void Anim()
    {
        // The position is saved before the dip so the return tween ends where the loop began,
        // which keeps repeats from drifting downward.
        Vector3 postion = Background.transform.position;
        iTween.MoveBy(Background, iTween.Hash("y", -0.5f, "time", time, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Background, iTween.Hash("scale", Vector3.one * 0.8f, "time", time, "easetype", iTween.EaseType.easeOutQuart));
        iTween.RotateTo(Background, iTween.Hash("z", 30, "time", time, "easetype", iTween.EaseType.easeOutQuart));

        iTween.RotateTo(Background, iTween.Hash("z", -10, "time", time / 2, "delay", time / 2, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(Background, iTween.Hash("z", 0, "time", time / 2, "delay", time, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Background, iTween.Hash("position", postion, "time", time, "delay", time, "easetype", iTween.EaseType.easeOutQuart));
        iTween.ScaleTo(Background, iTween.Hash("scale", Vector3.one, "time", time * 2, "delay", time, "easetype", iTween.EaseType.easeOutElastic));
    }
}
