/*
 * Spawner that keeps one random instance at a time; destroying it triggers the next Instantiate.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpawnerSingle : Spawner
{
    protected override void HandleInstance(GameObject instance)
    {
        SpawnedController spawnedController = instance.GetComponent<SpawnedController>();
        spawnedController.AddListenerDestroyed(Instantiate);
    }
}
