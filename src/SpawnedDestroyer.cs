/*
 * Destroys any spawned object whose collider enters this trigger, using FindFirstComponentInParent
 * to reach its SpawnedController. Colliders without one are ignored.
 */
using UnityEngine;

public class SpawnedDestroyer : MonoBehaviour
{
    void OnTriggerEnter(Collider collider)
    {
        SpawnedController spawnedController = collider.transform.FindFirstComponentInParent<SpawnedController>();
        if (spawnedController != null)
        {
            spawnedController.Destroy();
        }
    }
}
