// Stand-in for Unity's input, camera, renderer, audio listener and Android bridge: the pointer and keys are
// what the host sets (Input.mousePosition, Input.KeysDown for the frame); the main camera maps screen to
// world one to one; there is no Java VM, so Android calls are only recorded (AndroidJavaObject.Called).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, R = 114 }

    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>The keys pressed this frame (the host adds them before a step; the step clears them).</summary>
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
        public static bool multiTouchEnabled = true;
    }

    public class Camera : Behaviour
    {
        static readonly Camera main0 = new Camera();
        public static Camera main => main0;
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public float orthographicSize = 5;
    }

    public class Renderer : Component { public int sortingOrder; }
    public class MeshRenderer : Renderer { }

    public static class AudioListener { public static float volume = 1; }

    public class AndroidJavaObject
    {
        /// <summary>The Java calls made, as "Class.method".</summary>
        public static readonly List<string> Called = new List<string>();
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string method, params object[] args) => Called.Add(className + "." + method);
        public T GetStatic<T>(string field) where T : class => new AndroidJavaObject(className + "." + field) as T;
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
