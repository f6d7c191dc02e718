// Stand-in for the FormerlySerializedAs attribute of the Unity engine, which can't run here; it only marks the
// code.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
