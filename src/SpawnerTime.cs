/*
 * Spawner that keeps spawning on a timer. After each spawn it waits averageTime plus or minus
 * variationTime before calling Instantiate again.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpawnerTime : Spawner
{
    public bool generateDelayBeforeStarting;
    public float averageTime;
    public float variationTime;

    protected override void Init()
    {
        // Runs from the base Start before the first timer is created, so the delay set here is the
        // one used.
        if (generateDelayBeforeStarting)
        {
            // With average 3 and variation 1, the first spawn waits between 2 and 4 seconds;
            // otherwise it waits up to one second.
            delayBeforeStarting = Random.Range(averageTime - variationTime, averageTime + variationTime);
        } else
        {
            delayBeforeStarting = Random.Range(0f, 1f);
        }
    }

    float GetRandomDuration()
    {
        // Average 3 and variation 1 give a wait anywhere from 2 to 4 seconds, both ends included.
        return averageTime + Random.Range(-variationTime, variationTime);
    }

    void InstantiateAfterDuration()
    {
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(Instantiate, GetRandomDuration());
    }

    protected override void HandleInstance(GameObject instance)
    {
        InstantiateAfterDuration();
    }

    protected override void OnResume()
    {
        // A chain still waiting on its timer goes on by itself; only an ended one starts again.
        if (GetComponent<Timer>() == null)
        {
            InstantiateAfterDuration();
        }
    }
}
