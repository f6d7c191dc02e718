// Stand-in for UnityEngine.AsyncOperation of the Unity engine, which can't run here: done once its
// scene is loaded, at the end of the frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
