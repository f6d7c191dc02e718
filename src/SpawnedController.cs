/*
 * Attached to each spawned object. Destroy notifies the registered listeners once, then destroys
 * the GameObject.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpawnedController : MonoBehaviour
{
    UnityEvent destroyed;

    bool isBeingDestroyed;

    void Start()
    {
        isBeingDestroyed = false;
    }

    public void AddListenerDestroyed(UnityAction callback)
    {
        if (destroyed == null)
        {
            destroyed = new UnityEvent();
        }

        destroyed.AddListener(callback);
    }

    void InvokeDestroyed()
    {
        if (destroyed != null)
        {
            destroyed.Invoke();
        }
    }

    public void Destroy()
    {
        // A second call, such as from another trigger, returns here instead of firing the
        // listeners twice.
        if (isBeingDestroyed)
        {
            return;
        }
        isBeingDestroyed = true;
        InvokeDestroyed();
        Destroy(gameObject);
    }
}
