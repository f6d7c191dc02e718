// Stand-in for UnityEngine.ScriptableObject of the Unity engine, which can't run here: an asset.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T instance = Activator.CreateInstance<T>();
            instance.name = typeof(T).Name;
            return instance;
        }
    }
}
