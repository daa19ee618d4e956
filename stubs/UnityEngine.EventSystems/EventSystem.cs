// Stand-in for the engine's UI EventSystem (UnityEngine.EventSystems): the scripts only switch it on and off.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
