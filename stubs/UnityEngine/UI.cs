// Stand-in for UnityEngine.UI: the widgets keep their state (text, sprite, fill, colour, listeners);
// nothing is drawn. A host calls a Button's onClick.Invoke() where a player would tap it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) => listeners.Add(a);
        public void RemoveListener(UnityAction a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
    public class UnityEvent<T0>
    {
        [NonSerialized] readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => listeners.Add(a);
        public void RemoveListener(UnityAction<T0> a) => listeners.Remove(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 v) { foreach (var l in listeners.ToArray()) l(v); }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { public int sortingOrder; public bool overrideSorting; }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
        public bool raycastTarget = true;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public bool resizeTextForBestFit;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        /// <summary>
        /// Does nothing here; Unity's sets the rectangle to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        /// <summary>
        /// Reads the Image on the same object and drops any value set; Unity's image property gets
        /// and sets targetGraphic as an Image.
        /// </summary>
        public Image image { get => GetComponent<Image>(); set { } }
    }
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public float verticalNormalizedPosition, horizontalNormalizedPosition;
    }
    public class GraphicRaycaster : Behaviour { public bool ignoreReversedGraphics; }
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { } }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
