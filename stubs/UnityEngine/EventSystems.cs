// Stand-in for UnityEngine.EventSystems: pointer handler interfaces and EventTrigger. The host presses an
// object with EventSystem.Press (pointer down, up, then click), which, as ExecuteEvents does, reaches every
// handler on the object.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public GameObject pointerPress;
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    /// <summary>
    /// Only pointer down, up and click reach the entries. Unity's EventTrigger also handles enter,
    /// exit, drag, select, scroll and more, so PointerEnter and PointerExit entries never fire in
    /// this stub.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers = new List<Entry>();

        void Fire(EventTriggerType type, BaseEventData data)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(data);
        }
        public virtual void OnPointerDown(PointerEventData eventData) => Fire(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Fire(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Fire(EventTriggerType.PointerClick, eventData);
    }

    public class EventSystem : MonoBehaviour
    {
        /// <summary>Stand-in only: a tap on the object, sent to every active handler on it.</summary>
        public static void Press(GameObject go, Vector2 position = default)
        {
            var data = new PointerEventData { position = position, pointerPress = go };
            foreach (var h in go.GetComponents<IPointerDownHandler>()) if (Active(h)) h.OnPointerDown(data);
            foreach (var h in go.GetComponents<IPointerUpHandler>()) if (Active(h)) h.OnPointerUp(data);
            foreach (var h in go.GetComponents<IPointerClickHandler>()) if (Active(h)) h.OnPointerClick(data);
        }
        static bool Active(object h) => h is Behaviour b && b.isActiveAndEnabled;
    }
}
