// Stand-in for UnityEngine.EventSystems: the pointer handler interface and its event data. Nothing
// raycasts here; the host calls OnPointerDown on every handler of the pressed object, as ExecuteEvents does.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
    public class PointerEventData
    {
        public Vector2 position;
    }
}
