// Stand-in for the engine's RectTransformUtility (UnityEngine): screen points to a rect's local space, with no canvas scaling.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // No canvas here: the screen point minus the rect's position.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.position;
            localPoint = new Vector2(screenPoint.x - p.x, screenPoint.y - p.y);
            return true;
        }
    }
}
