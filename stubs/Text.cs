// Stand-in for UnityEngine.UI.Text of Unity's UI package, which can't run here: it holds its text.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
