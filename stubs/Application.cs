// Stand-in for UnityEngine.Application of the Unity engine, which can't run here.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // An existing folder in the machine's temporary folder.
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistent-data")).FullName;
    }
}
