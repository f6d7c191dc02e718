// Stand-in for UnityEngine.KeyCode of the Unity engine, which can't run here: the keys the game
// reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        D,
        Q,
        R,
        Space,
        LeftArrow,
        RightArrow
    }
}
