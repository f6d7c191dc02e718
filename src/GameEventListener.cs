using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Invokes Response each time Event is raised, while this component is enabled.
/// </summary>
public class GameEventListener : MonoBehaviour
{
    public GameEvent Event;
    public UnityEvent Response;

    void OnEnable()
    {
        // A listener added at run time has no Event yet; whoever sets it calls Register.
        if (Event != null)
        {
            Register();
        }
    }

    void OnDisable()
    {
        if (Event != null)
        {
            Event.UnregisterListener(this);
        }
    }

    public void Register()
    {
        Event.RegisterListener(this);
    }
}
