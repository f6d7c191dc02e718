// Stand-in for UnityEngine.RectTransform of the Unity engine, which can't run here: a UI element's
// transform.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
