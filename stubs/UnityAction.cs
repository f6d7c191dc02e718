// Stand-in for UnityEngine.Events.UnityAction of the Unity engine, which can't run here.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
