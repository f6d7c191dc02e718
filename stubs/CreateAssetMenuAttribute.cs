// Stand-in for the CreateAssetMenu attribute of the Unity engine, which can't run here; it only marks the
// code.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
    }
}
