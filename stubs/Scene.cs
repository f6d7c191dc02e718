// Stand-in for UnityEngine.SceneManagement.Scene of the Unity engine, which can't run here.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex)
        {
            this.buildIndex = buildIndex;
        }

        public int buildIndex { get; }
    }
}
