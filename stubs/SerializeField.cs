// Stand-in for the SerializeField attribute of the Unity engine, which can't run here; it only marks the
// code.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
