// Stand-in for the engine's pointer events (UnityEngine.EventSystems): PointerEventData and the pointer handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }

        // No press raycast here.
        public Camera pressEventCamera
        {
            get { return null; }
        }
    }
}
