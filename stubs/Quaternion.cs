// Stand-in for UnityEngine.Quaternion of the Unity engine, which can't run here; nothing here
// turns, so it is only carried along.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
