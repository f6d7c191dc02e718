using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Calls back once after a delay counted in frame time, then removes itself.
/// </summary>
public class Timer : MonoBehaviour
{
    UnityAction callback;
    float delay;
    float elapsed;

    public void Init(UnityAction callback, float delay)
    {
        this.callback = callback;
        this.delay = delay;
        elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= delay)
        {
            callback.Invoke();
            Destroy(this);
        }
    }
}
