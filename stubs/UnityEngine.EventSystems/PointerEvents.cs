// Stand-in for the engine's pointer events (UnityEngine.EventSystems): PointerEventData and the pointer handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        private Camera m_PressEventCamera;

        // The event system is not needed here.
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }

        // Stand-in only: settable (the engine takes it from the press raycast; the host passes null).
        public Camera pressEventCamera
        {
            get { return m_PressEventCamera; }
            set { m_PressEventCamera = value; }
        }
    }
}
