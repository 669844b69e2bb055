// Stand-in for the Unity player loop. The host (a test or the example) steps frames with Engine.Step(dt)
// or Engine.Run(seconds); each frame runs Start, Update, invokes, coroutines, tweens, LateUpdate, then the
// end-of-frame work (WaitForEndOfFrame, destroys, scene loads). Engine.Reset() clears the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> world = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<TweenRun> tweens = new List<TweenRun>();
        static List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        internal static List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
        /// <summary>What a scene holds: the host registers a builder that creates a scene's objects.</summary>
        public static Dictionary<int, Action> SceneBuilders = new Dictionary<int, Action>();
        /// <summary>Exceptions thrown by messages; like Unity, they are logged and the frame goes on.</summary>
        public static List<Exception> Errors = new List<Exception>();

        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; public bool cancelled; }

        /// <summary>Clears the world, time, PlayerPrefs and tweens, with fresh data folders; Random starts from seed 0.</summary>
        public static void Reset()
        {
            foreach (var go in world.ToArray())
                if (go && go.transform.parent == null) DestroyNow(go);
            world.Clear(); coroutines.Clear(); invokes.Clear(); tweens.Clear(); pendingDestroy.Clear(); pendingLoads.Clear();
            SceneBuilders.Clear(); Errors.Clear();
            Time.Reset();
            Random.InitState(0);
            SceneManager.activeIndex = 0;
            var root = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Application.persistentDataPath = Path.Combine(root, "persistent");
            Application.dataPath = Path.Combine(root, "data");
            Directory.CreateDirectory(Application.persistentDataPath);
            Directory.CreateDirectory(Application.dataPath);
            PlayerPrefs.Reload();
            Resources.registered.Clear();
            Application.OpenedUrls.Clear();
            Facebook.Unity.FB.Reset();
            PaperPlaneTools.Alert.Shown.Clear();
            PaperPlaneTools.Alert.AutoAnswer = null;
            AndroidJavaObject.Called.Clear();
            Input.KeysDown.Clear();
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += dt) Step(dt);
        }

        /// <summary>
        /// Unlike Unity, no FixedUpdate is ever sent and no physics runs; a frame is only these
        /// phases, with time moved by the dt given.
        /// </summary>
        public static void Step(float dt = 0.02f)
        {
            Time.Advance(dt);
            RunStarts();
            foreach (var b in Behaviours()) if (b.started) Call(b, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.cancelled || !inv.owner) { invokes.Remove(inv); continue; }
                if (Time.time + 1e-5f < inv.at) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
            RunCoroutines(false);
            foreach (var tw in tweens.ToArray()) tw.Tick();
            foreach (var b in Behaviours()) if (b.started) Call(b, "LateUpdate");
            RunCoroutines(true);
            foreach (var d in pendingDestroy.ToArray())
                if (Time.time + 1e-5f >= d.at) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            foreach (var op in pendingLoads.ToArray())
            {
                // A load sits one frame at progress 0.9 and, if allowSceneActivation is true, is
                // activated on the next Step, so it always completes in its second frame; in Unity
                // the time depends on the scene's loading.
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                pendingLoads.Remove(op);
                LoadScene(op.sceneIndex);
                op.progress = 1; op.isDone = true;
            }
            Input.KeysDown.Clear();
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var todo = Behaviours().Where(b => !b.started).ToList();
                if (todo.Count == 0) return;
                foreach (var b in todo)
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator r && b is MonoBehaviour m) StartCoroutine(m, r);
                }
            }
        }

        static List<Behaviour> Behaviours() =>
            world.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<Behaviour>()
                .Where(b => b && b.enabledField && b.awoken).ToList();

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static object Call(Component c, string name, object arg = null)
        {
            var key = (c.GetType(), name + (arg == null ? "" : "/1"));
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= (arg == null ? 0 : 1)).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }
        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        // ---- lifecycle ----
        internal static Component NewComponent(Type t, GameObject go)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = go;
            go.components.Add(c);
            return c;
        }
        static bool suspended;
        internal static void Activated(Component c)
        {
            if (suspended || !(c is Behaviour b) || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b && b.enabledField && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }
        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            if (suspended) return;
            var list = new List<GameObject>();
            void Walk(Transform t)
            {
                if (t.gameObject != root && !t.gameObject.activeSelfField) return;
                list.Add(t.gameObject);
                foreach (var ch in t.children.ToArray()) Walk(ch);
            }
            Walk(root.transform);
            foreach (var go in list)
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is Behaviour b) || !b) continue;
                    if (nowActive) { if (go.activeInHierarchy) Activated(b); }
                    else
                    {
                        if (b.awoken && b.enabledField) Call(b, "OnDisable");
                        coroutines.RemoveAll(co => co.owner == b);
                    }
                }
        }

        internal static void ScheduleDestroy(Object obj, float t) => pendingDestroy.Add((obj, Time.time + t));
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToArray()) DestroyComponent(c, active);
                go.transform.parentField?.children.Remove(go.transform);
                go.destroyed = true;
                world.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabledField) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            coroutines.RemoveAll(co => co.owner == c);
            c.destroyed = true;
        }

        // ---- scenes ----
        internal static void LoadScene(int index)
        {
            foreach (var go in world.ToArray())
                if (go && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
            SceneManager.activeIndex = index;
            // A build index with no registered builder still clears the old scene and leaves it
            // empty, whereas Unity logs an error and keeps the current scene.
            if (SceneBuilders.TryGetValue(index, out var build)) build();
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            if (co.Advance()) coroutines.Add(co);
            return co;
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.stopped || !co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); co.done = true; continue; }
                if (co.Ready(endOfFrame) && !co.Advance()) coroutines.Remove(co);
            }
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            // An asset that is neither a GameObject nor a component comes back as the same
            // instance, where Unity would return a copy.
            if (srcGo == null) return original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            suspended = true;
            GameObject copy;
            try
            {
                copy = CloneTree(srcGo, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
                copy.name = srcGo.name + "(Clone)";
                copy.transform.parentField = null;
                if (parent != null) copy.transform.SetParent(parent, worldStays);
                if (pos.HasValue) copy.transform.position = pos.Value;
                if (rot.HasValue) copy.transform.rotation = rot.Value;
            }
            finally { suspended = false; }
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return original is GameObject ? copy : (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, activeSelfField = src.activeSelfField };
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
                if (!(c is Transform) && c) map[c] = NewComponent(c.GetType(), go);
            foreach (var ch in src.transform.children)
            {
                var cc = CloneTree(ch.gameObject, map);
                cc.transform.parentField = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    // Any custom struct and any readonly field is copied here, while Unity's
                    // serialization copies only [Serializable] structs and skips readonly fields.
                    if (!Serializable(f.FieldType)) continue;
                    f.SetValue(dst, CloneValue(f.GetValue(src), map));
                }
            }
            if (src is Behaviour sb) ((Behaviour)dst).enabledField = sb.enabledField;
        }
        static bool Serializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t) ||
            (t.IsArray && Serializable(t.GetElementType())) ||
            (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])) ||
            (t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System"));
        static object CloneValue(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CloneValue(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) list.Add(CloneValue(x, map));
                    return list;
            }
            var type = v.GetType();
            if (type.IsValueType) return v;
            var copy = Activator.CreateInstance(type, true);
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsNotSerialized) f.SetValue(copy, CloneValue(f.GetValue(v), map));
            return copy;
        }
    }

    public class YieldInstruction { }
    public class CustomYieldInstruction : IEnumerator
    {
        public virtual bool keepWaiting => false;
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Nothing sends fixed steps here, so a coroutine yielding this resumes in the next frame's
    /// pass like a plain yield, not after FixedUpdate as in Unity.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool stopped, done;
        object wait;
        float until;
        int frame;

        internal bool Ready(bool endOfFrame)
        {
            if (!(wait is WaitForEndOfFrame) && (endOfFrame || Time.frameCount <= frame)) return false;
            switch (wait)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time + 1e-5f >= until;
                case WaitForSecondsRealtime _: return !endOfFrame && Time.realtimeSinceStartup + 1e-5f >= until;
                case Coroutine c: return !endOfFrame && c.done;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                case CustomYieldInstruction cy: return !endOfFrame && !cy.keepWaiting;
                default: return !endOfFrame;
            }
        }

        /// <summary>Runs to the next yield; false when finished.</summary>
        internal bool Advance()
        {
            while (stack.Count > 0)
            {
                bool more;
                try { more = stack.Peek().MoveNext(); }
                catch (Exception e) { Engine.Report(e); stack.Clear(); break; }
                if (stopped) break;
                if (!more) { stack.Pop(); continue; }
                wait = stack.Peek().Current;
                frame = Time.frameCount;
                if (wait is WaitForSeconds ws) until = Time.time + ws.seconds;
                else if (wait is WaitForSecondsRealtime wr) until = Time.realtimeSinceStartup + wr.seconds;
                else if (wait is IEnumerator nested && !(wait is CustomYieldInstruction)) { stack.Push(nested); continue; }
                else if (wait is CustomYieldInstruction cy && !cy.keepWaiting) continue;
                else if (wait is WWW) continue;
                return true;
            }
            done = true;
            return false;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Stored only; unlike Unity, it does not change the order of pending loads.
        /// </summary>
        public int priority { get; set; }
    }
}
