// Stand-in for iTween: MoveTo/MoveBy/ScaleTo/ScaleFrom/RotateTo/ShakeRotation read their arguments from a
// Hash (position, x, y, z, scale, time, delay, islocal, oncomplete, oncompletetarget, oncompleteparams) and run on the engine's
// shared tween runner (linear eases); oncomplete is sent by name to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInCubic, easeOutQuart, easeOutElastic }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        // An odd last argument is dropped here; iTween's Hash reports an error and returns null
        // for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static float F(Hashtable h, string key, float def) => h.ContainsKey(key) ? Convert.ToSingle(h[key]) : def;

    static void Run(GameObject go, Hashtable h, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, bool back = false)
    {
        var t = new TweenRun { duration = F(h, "time", 1), delay = F(h, "delay", 0), target = go };
        Vector3 from = default, to = default;
        t.begin = () => { from = get(); to = end(from); if (back) { var s = from; from = to; to = s; set(from); } };
        t.apply = k => set(Vector3.Lerp(from, to, k));
        if (h["oncomplete"] is string method)
        {
            var target = h["oncompletetarget"] as GameObject ?? go;
            t.onComplete = () => { if (target) target.SendMessage(method, h["oncompleteparams"]); };
        }
        t.Play();
    }

    static Vector3 Axes(Hashtable h, Vector3 v, string vectorKey)
    {
        if (h[vectorKey] is Vector3 whole) return whole;
        return new Vector3(F(h, "x", v.x), F(h, "y", v.y), F(h, "z", v.z));
    }

    static bool Local(Hashtable h) => h["islocal"] is bool b && b;

    public static void MoveTo(GameObject go, Hashtable h)
    {
        var tr = go.transform;
        if (Local(h)) Run(go, h, () => tr.localPosition, v => tr.localPosition = v, f => Axes(h, f, "position"));
        else Run(go, h, () => tr.position, v => tr.position = v, f => Axes(h, f, "position"));
    }
    public static void MoveBy(GameObject go, Hashtable h)
    {
        var tr = go.transform;
        Run(go, h, () => tr.localPosition, v => tr.localPosition = v, f => f + new Vector3(F(h, "x", 0), F(h, "y", 0), F(h, "z", 0)));
    }
    public static void ScaleTo(GameObject go, Hashtable h) => Run(go, h, () => go.transform.localScale, v => go.transform.localScale = v, f => Axes(h, f, "scale"));
    public static void ScaleFrom(GameObject go, Hashtable h) => Run(go, h, () => go.transform.localScale, v => go.transform.localScale = v, f => Axes(h, f, "scale"), true);
    public static void RotateTo(GameObject go, Hashtable h) => Run(go, h, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, f => Axes(h, f, "rotation"));
    /// <summary>
    /// End equals start, so nothing turns, while iTween's shakes the rotation by the given amounts
    /// and settles back; only the timing and completion keys act here.
    /// </summary>
    public static void ShakeRotation(GameObject go, Hashtable h) => Run(go, h, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, f => f);
}
