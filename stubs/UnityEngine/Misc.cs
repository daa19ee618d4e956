// Stand-in for the engine's SerializeField attribute (UnityEngine): Instantiate copies such fields.
using System;

namespace UnityEngine
{
    // The game puts it on a class too.
    public sealed class SerializeField : Attribute
    {
    }
}
