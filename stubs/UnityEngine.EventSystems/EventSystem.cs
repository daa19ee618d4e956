// Stand-in for the engine's UI EventSystem (UnityEngine.EventSystems): a switch the scripts turn on and off; the host delivers pointer events.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
