// Stand-in for iTween: MoveTo, MoveBy, ScaleTo, ScaleFrom and ShakeRotation of a GameObject, read from an
// iTween.Hash ("position" or "x"/"y", "islocal", "scale", "time", "delay"), run on the engine's shared
// tween runner (linear eases); "oncomplete" is sent by name to "oncompletetarget" (default: the moved
// object) with "oncompleteparams". A shake leaves the rotation as it was.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInCubic, easeOutQuart }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static float F(Hashtable h, string key, float def = 0) => h.ContainsKey(key) ? Convert.ToSingle(h[key]) : def;

    static void Run(GameObject go, Hashtable h, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
    {
        var run = new TweenRun { duration = F(h, "time", 1), delay = F(h, "delay"), target = go };
        Vector3 from = default, to = default;
        run.begin = () => { from = get(); to = end(from); };
        run.apply = k => set(Vector3.Lerp(from, to, k));
        if (h["oncomplete"] is string method)
        {
            var target = h["oncompletetarget"] as GameObject ?? go;
            var param = h["oncompleteparams"];
            run.onComplete = () => { if (target) target.SendMessage(method, param); };
        }
        run.Play();
    }

    static Func<Vector3, Vector3> Axes(Hashtable h, bool add) => f => new Vector3(
        h.ContainsKey("x") ? F(h, "x") + (add ? f.x : 0) : f.x,
        h.ContainsKey("y") ? F(h, "y") + (add ? f.y : 0) : f.y, f.z);

    public static void MoveTo(GameObject go, Hashtable h)
    {
        var t = go.transform;
        if (h["islocal"] is bool local && local)
            Run(go, h, () => t.localPosition, v => t.localPosition = v, h.ContainsKey("position") ? f => (Vector3)h["position"] : Axes(h, false));
        else
            Run(go, h, () => t.position, v => t.position = v, h.ContainsKey("position") ? f => (Vector3)h["position"] : Axes(h, false));
    }

    public static void MoveBy(GameObject go, Hashtable h) =>
        Run(go, h, () => go.transform.localPosition, v => go.transform.localPosition = v, Axes(h, true));

    public static void ScaleTo(GameObject go, Hashtable h) =>
        Run(go, h, () => go.transform.localScale, v => go.transform.localScale = v, f => (Vector3)h["scale"]);

    public static void ScaleFrom(GameObject go, Hashtable h)
    {
        var original = go.transform.localScale;
        go.transform.localScale = (Vector3)h["scale"];
        Run(go, h, () => go.transform.localScale, v => go.transform.localScale = v, f => original);
    }

    public static void ShakeRotation(GameObject go, Hashtable h) =>
        Run(go, h, () => go.transform.localEulerAngles, v => { }, f => f);
}
