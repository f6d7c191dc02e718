// Stand-in for UnityEngine.MonoBehaviour of the Unity engine, which can't run here; Host calls its
// life cycle methods by name.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awoken;
        [NonSerialized]
        internal bool running;
        [NonSerialized]
        internal bool started;
        [NonSerialized]
        internal Action disabled;
        [NonSerialized]
        internal Action destroying;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Host.Start(coroutine);
            return coroutine;
        }
    }
}
