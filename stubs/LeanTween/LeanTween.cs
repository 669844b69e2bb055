// Stand-in for LeanTween: moves, local moves, local rotations and scales of a GameObject on the engine's
// shared tween runner (linear eases), with completion callbacks and real-time updates.
using System;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutQuad, easeInBack, easeOutBack }

public class LTDescr
{
    internal readonly TweenRun run = new TweenRun();
    public LTDescr setEase(LeanTweenType easeType) => this;
    public LTDescr setOnComplete(Action onComplete) { run.onComplete = onComplete; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { run.unscaled = useEstimatedTime; return this; }
}

public static class LeanTween
{
    static LTDescr Make(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
    {
        var d = new LTDescr();
        Vector3 from = default, to = default;
        d.run.duration = time; d.run.target = go;
        d.run.begin = () => { from = get(); to = end(from); };
        d.run.apply = k => set(Vector3.Lerp(from, to, k));
        d.run.Play();
        return d;
    }
    public static LTDescr move(GameObject go, Vector3 to, float time) =>
        Make(go, time, () => go.transform.position, v => go.transform.position = v, f => to);
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) =>
        Make(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, f => to);
    public static LTDescr moveLocal(GameObject go, Vector2 to, float time) => moveLocal(go, (Vector3)to, time);
    /// <summary>
    /// y and z are held at their values from the tween's start, so changes made to them meanwhile
    /// are undone every frame; LeanTween's moveLocalX sets x alone.
    /// </summary>
    public static LTDescr moveLocalX(GameObject go, float to, float time) =>
        Make(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, f => new Vector3(to, f.y, f.z));
    public static LTDescr moveLocalY(GameObject go, float to, float time) =>
        Make(go, time, () => go.transform.localPosition, v => go.transform.localPosition = v, f => new Vector3(f.x, to, f.z));
    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) =>
        Make(go, time, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, f => to);
    public static LTDescr scale(GameObject go, Vector3 to, float time) =>
        Make(go, time, () => go.transform.localScale, v => go.transform.localScale = v, f => to);
    public static bool isTweening(GameObject go) => Engine.tweens.Any(t => !t.killed && ReferenceEquals(t.target, go));
}
