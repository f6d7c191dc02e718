// Stand-in for TMPro.TextMeshProUGUI of the TextMeshPro package, which can't be had here: it holds
// its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
