// Stand-in for the engine's MonoBehaviour (UnityEngine): the base of scripts; Invoke counted in game time.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Calls the method (any visibility, no arguments) after time seconds of game time.
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsInvoking(this, methodName);
        }
    }
}
