// Stand-in for UnityEngine.SceneManagement.SceneManager of the Unity engine, which can't run here:
// a load ends the live objects at the end of the frame, then builds what Host has for the index.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Host.LoadScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Host.ActiveScene);
        }
    }
}
