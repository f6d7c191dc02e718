/*
 * Spawner that turns spawning back on and runs Instantiate each time eventListened is raised. It
 * does this through a GameEventListener that it builds and registers in Init.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpawnerOnEvent : Spawner
{
    [SerializeField]
    GameEvent eventListened;
    GameEventListener gameEventListener;

    protected override void Init()
    {
        gameEventListener = gameObject.AddComponent<GameEventListener>();
        gameEventListener.Event = eventListened;
        gameEventListener.Response = new UnityEvent();
        gameEventListener.Response.AddListener(() =>
        {
            canSpawn = true;
            Instantiate();
        });
        gameEventListener.Register();
    }
}
