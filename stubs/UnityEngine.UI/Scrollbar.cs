// Stand-in for the engine's UI Scrollbar (UnityEngine.UI): keeps its handle size.
namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        [SerializeField] private float m_Size = 0.2f;

        // 0..1, as the engine clamps it.
        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }
    }
}
