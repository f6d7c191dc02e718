// Stand-in for UnityEngine.Collider of the Unity engine, which can't run here: there is no
// physics, so the host sends the triggers itself.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
