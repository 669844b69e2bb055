// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): names, tags, layers, active state, components, Instantiate and Destroy, as Unity does them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] private string _name = "";
        public string name { get => _name; set => _name = value; }
        public HideFlags hideFlags { get; set; }

        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && IsNull(this));
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";
        /// <summary>
        /// The hash code is not guaranteed to differ between objects, while Unity gives each live
        /// object its own instance ID.
        /// </summary>
        public int GetInstanceID() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f) { if (obj) Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Marking the root also keeps an object that is a child, while Unity applies
            // DontDestroyOnLoad only to root objects and logs a warning for others.
            if (go) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type t)
        {
            var list = new List<Object>();
            foreach (var go in Engine.world.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                if (t.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.components) if (c && t.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Engine.Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, position, rotation);
        public static Object Instantiate(Object original) => Engine.Clone(original, null, false, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, null, false, position, rotation);
        public static Object Instantiate(Object original, Transform parent) => Engine.Clone(original, parent, false, null);
    }

    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfField = true, dontDestroy, isAsset;
        [NonSerialized] internal Transform transformField;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types) : this(name, false)
        {
            foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Every object gets a RectTransform here, while Unity's GameObject constructor gives a
            // plain Transform.
            transformField = new RectTransform();
            transformField.gameObject = this;
            components.Add(transformField);
            if (!asset) Engine.world.Add(this);
        }

        public Transform transform => transformField;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfField && (transformField.parent == null || transformField.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public UnityEngine.SceneManagement.Scene scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene();

        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (activeInHierarchy != was) Engine.ActiveChanged(this, !was);
        }

        /// <summary>
        /// Any string works as a tag here, while Unity reports an error when a tag not defined in
        /// the project is set or compared.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = Engine.NewComponent(t, this);
            Engine.Activated(c);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => c).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type t) => components.FirstOrDefault(c => c && t.IsInstanceOfType(c));
        public Component GetComponent(string t) => components.FirstOrDefault(c => c && c.GetType().Name == t);
        public T[] GetComponents<T>() => components.Where(c => c).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            void Walk(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) return;
                list.AddRange(t.gameObject.GetComponents<T>());
                foreach (var c in t.children.ToArray()) Walk(c);
            }
            Walk(transform);
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            // Inactive ancestors are searched too here, while Unity's GetComponentInParent by
            // default skips components on inactive objects.
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored, so a missing receiver raises nothing, unlike Unity,
            // where RequireReceiver logs an error.
            foreach (var c in components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, method, value);
        }
        public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(method, value);
            foreach (var t in transform.children.ToArray()) t.gameObject.BroadcastMessage(method, value, options);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var go in Engine.world.ToArray())
                    if (go && go.transform.parent == null && go.name == parts[0])
                    {
                        var t = go.transform.Find(string.Join("/", parts.Skip(1)));
                        if (parts.Length == 1) t = go.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Engine.world.FirstOrDefault(g => g && g.activeInHierarchy && g.name == name);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.world.FirstOrDefault(g => g && g.activeInHierarchy && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.world.Where(g => g && g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transformField;
        public string tag { get => go.tag; set => go.tag = value; }
        public new string name { get => go.name; set => go.name = value; }
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public Component GetComponent(string t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(method, value, options);
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(method, value, options);
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledField = true, awoken, started;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledField && go && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout;
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string method, object value = null)
        {
            var r = Engine.Call(this, method, value) as IEnumerator;
            if (r == null) return null;
            var co = Engine.StartCoroutine(this, r);
            co.methodName = method;
            return co;
        }
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.owner == this && c.root == routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.stopped = true; }
        public void StopCoroutine(string method) { foreach (var c in Engine.coroutines) if (c.owner == this && c.methodName == method) c.stopped = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.stopped = true; }

        public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + time, repeat = -1 });
        public void InvokeRepeating(string method, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + time, repeat = repeatRate });
        public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.owner == this) i.cancelled = true; }
        public void CancelInvoke(string method) { foreach (var i in Engine.invokes) if (i.owner == this && i.method == method) i.cancelled = true; }
        public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this && !i.cancelled);
        public bool IsInvoking(string method) => Engine.invokes.Any(i => i.owner == this && i.method == method && !i.cancelled);
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
}
