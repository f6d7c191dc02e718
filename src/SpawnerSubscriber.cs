/*
 * Base for components that react to each object spawned by a Spawner on the same GameObject. Init
 * runs before the listener is registered.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class SpawnerSubscriber : MonoBehaviour
{
    Spawner spawner;

    void Start()
    {
        Init();

        spawner = GetComponent<Spawner>();
        if (spawner != null)
        {
            spawner.AddListenerSpawned(HandleInstance);
        }
    }

    protected virtual void Init()
    {

    }

    protected abstract void HandleInstance(GameObject instance);
}
