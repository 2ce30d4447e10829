// Stand-in for UnityEngine.EventSystems.BaseEventData and PointerEventData (plain data the tests fill in).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        // Screen position of the pointer, in pixels.
        public Vector2 position { get; set; }

        // The object being dragged.
        public GameObject pointerDrag { get; set; }
    }
}
