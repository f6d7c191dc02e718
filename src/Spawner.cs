/*
 * Base for spawners. Start runs the subclass Init, then, if canSpawn is set, schedules the first
 * Instantiate after delayBeforeStarting. Instantiate rolls against probabilityOfSpawn; on success
 * it waits delayBeforeSpawn and creates a prefab at this position. It then tags the instance with
 * a SpawnedController, notifies spawned listeners and the optional game event, and passes it to
 * HandleInstance. Subclasses chain further spawns through Init, GetPrefabFromList and
 * HandleInstance, while Stop and Resume gate them through canSpawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class Spawner : MonoBehaviour
{
    [System.Serializable]
    public class SpawnerEvent : UnityEvent<GameObject>
    {
        public GameObject instance;
    }

    protected SpawnerEvent spawned;

    public List<GameObject> prefabs;
    public float delayBeforeStarting;

    public bool canSpawn = true;
    public bool instantiateAsChild = true;
    [SerializeField]
    float delayBeforeSpawn;
    [SerializeField]
    [Range(0f, 1f)]
    float probabilityOfSpawn;
    [SerializeField]
    GameEvent eventToRaiseOnSpawn;

    void Start()
    {
        Init();

        if (canSpawn)
        {
            Timer timer = gameObject.AddComponent<Timer>();
            timer.Init(Instantiate, delayBeforeStarting);
        }
    }

    protected void Begin()
    {
        canSpawn = true;
        Instantiate();
    }

    protected virtual void Init()
    {

    }

    protected void Instantiate()
    {
        // canSpawn and the roll are checked when Instantiate is called, not when the delayed spawn
        // fires. Float Random.Range includes both ends, so probability 1 always passes.
        if (!canSpawn || Random.Range(0f, 1f) > probabilityOfSpawn)
        {
            return;
        }
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            GameObject prefab = GetPrefabFromList();
            // Keeps the prefab's own rotation rather than the spawner's.
            GameObject instance = Object.Instantiate(prefab, transform.position, prefab.transform.rotation);
            InstantiateAsChild(instance);
            // Resets the name so instances lack Unity's (Clone) suffix.
            instance.name = prefab.name;
            instance.AddComponent<SpawnedController>();
            if (spawned != null)
            {
                spawned.Invoke(instance);
            }
            if (eventToRaiseOnSpawn != null)
            {
                eventToRaiseOnSpawn.Raise();
            }
            HandleInstance(instance);
        }, delayBeforeSpawn);        
    }

    protected virtual GameObject GetPrefabFromList()
    {
        // Integer Random.Range excludes the maximum, so the index runs from 0 to Count minus 1.
        return prefabs[Random.Range(0, prefabs.Count)];
    }

    protected virtual void HandleInstance(GameObject instance)
    {

    }

    public void Resume()
    {
        canSpawn = true;
        OnResume();
    }

    protected virtual void OnResume()
    {

    }

    public void Stop()
    {
        canSpawn = false;
    }

    public void AddListenerSpawned(UnityAction<GameObject> callback)
    {
        if (spawned == null)
        {
            spawned = new SpawnerEvent();
        }

        spawned.AddListener(callback);
    }

    protected void InstantiateAsChild(GameObject instance)
    {
        if (instantiateAsChild)
        {
            instance.transform.SetParent(transform);
        }
    }
}
