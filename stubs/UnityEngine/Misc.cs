// Stand-in for the engine's SerializeField attribute (UnityEngine): Instantiate copies such fields.
using System;

namespace UnityEngine
{
    // Allowed anywhere (the game puts it on a class too); only fields matter.
    public sealed class SerializeField : Attribute
    {
    }
}
