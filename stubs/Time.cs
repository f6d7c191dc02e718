// Stand-in for UnityEngine.Time of the Unity engine, which can't run here; Host sets the frame's
// length.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
