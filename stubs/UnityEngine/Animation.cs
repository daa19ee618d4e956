// Stand-in for the engine's Animation component (UnityEngine): it records what it was told to play.
using System;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [NonSerialized] private string m_Playing;

        public bool Play(string animation)
        {
            m_Playing = animation;
            return true;
        }
    }
}
