// Stand-in for LeanTween: scale, move and rotate tweens on the engine's shared tween runner (linear eases);
// setUseEstimatedTime runs a tween in unscaled time.
using System;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeInBack, easeOutBack }

public class LTDescr
{
    internal readonly TweenRun run = new TweenRun();
    public LTDescr setEase(LeanTweenType ease) => this;
    public LTDescr setOnComplete(Action onComplete) { run.onComplete = onComplete; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { run.unscaled = useEstimatedTime; return this; }
}

public static class LeanTween
{
    static LTDescr Tween(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
    {
        var d = new LTDescr();
        Vector3 from = default, to = default;
        d.run.duration = time; d.run.target = go;
        d.run.begin = () => { from = get(); to = end(from); };
        d.run.apply = k => set(Vector3.Lerp(from, to, k));
        d.run.Play();
        return d;
    }
    public static LTDescr scale(GameObject go, Vector3 to, float time) => Tween(go, time, () => go.transform.localScale, v => go.transform.localScale = v, _ => to);
    public static LTDescr move(GameObject go, Vector3 to, float time) => Tween(go, time, () => go.transform.position, v => go.transform.position = v, _ => to);
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) => Tween(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, _ => to);
    public static LTDescr moveLocalX(GameObject go, float to, float time) => Tween(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, f => new Vector3(to, f.y, f.z));
    public static LTDescr moveLocalY(GameObject go, float to, float time) => Tween(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, f => new Vector3(f.x, to, f.z));
    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) => Tween(go, time, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, _ => to);
    public static bool isTweening(GameObject go) => Engine.tweens.Any(t => !t.killed && ReferenceEquals(t.target, go));
}
