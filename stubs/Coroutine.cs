// Stand-in for UnityEngine.Coroutine of the Unity engine, which can't run here: a routine that
// Host steps once a frame.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal float wait;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // False once the routine has ended.
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds waitForSeconds = routine.Current as WaitForSeconds;
            wait = waitForSeconds == null ? 0f : waitForSeconds.seconds;
            return true;
        }
    }
}
