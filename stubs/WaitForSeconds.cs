// Stand-in for UnityEngine.WaitForSeconds of the Unity engine, which can't run here.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
