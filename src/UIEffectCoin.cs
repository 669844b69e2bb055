/*
 * Flies a coin to _target. The parent moves linearly to the target's world position over time
 * seconds, then scaleTopbar is sent to this object. Meanwhile the coin swings 0.3 toward the
 * target's side, then eases back to local x 0, which bends its path.
 */
using UnityEngine;

public class UIEffectCoin : MonoBehaviour {

    public GameObject _target;
    public float time = 2f;
    void Start () {
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", _target.transform.position, "islocal", false,"time", time, "easetype", iTween.EaseType.linear, "oncomplete", "scaleTopbar", "oncompletetarget", this.gameObject));
	    if(_target.transform.position.x > transform.position.x){
            iTween.MoveBy(this.gameObject, iTween.Hash("x", 0.3f, "time", time/4, "easetype", iTween.EaseType.easeOutQuart));
        }else{
            iTween.MoveBy(this.gameObject, iTween.Hash("x", -0.3f, "time", time/4, "easetype", iTween.EaseType.easeOutQuart));
        }
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "islocal", true, "delay", time/4, "time", time*0.75f, "easetype", iTween.EaseType.easeInCubic));
	}
}
