// Stand-in for UnityEngine.PlayerPrefs of the Unity engine, which can't run here: the game stores
// no preference, so there is nothing to delete.
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static void DeleteAll()
        {
        }
    }
}
