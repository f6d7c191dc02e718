/*
 * Spawner that goes through the prefabs in list order and starts the next spawn only when the
 * current instance is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpawnerOrdered : Spawner
{
    int index;

    protected override void Init()
    {
        index = 0;
    }

    protected override GameObject GetPrefabFromList()
    {
        return prefabs[index];
    }

    protected override void HandleInstance(GameObject instance)
    {
        index++;
        // With three prefabs the index goes 0, 1, 2, then wraps back to 0.
        if (index == prefabs.Count)
        {
            index = 0;
        }

        SpawnedController spawnedController = instance.GetComponent<SpawnedController>();
        spawnedController.AddListenerDestroyed(Instantiate);
    }
}
