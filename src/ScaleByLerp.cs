using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Scales the object to a local scale in the given time, calls back if a callback was given, then
/// removes itself.
/// </summary>
public class ScaleByLerp : MonoBehaviour
{
    Vector3 startingScale;
    Vector3 endingScale;
    UnityAction callback;
    float time;
    float elapsed;

    /// <summary>
    /// Destroy only happens at the end of the frame, so this keeps a stopped lerp from finishing
    /// and calling back in the meantime.
    /// </summary>
    bool isStopped;

    public void Init(Vector3 endingScale, UnityAction callback, float time)
    {
        startingScale = transform.localScale;
        this.endingScale = endingScale;
        this.callback = callback;
        this.time = time;
        elapsed = 0f;
        isStopped = false;
    }

    void Update()
    {
        if (isStopped)
        {
            return;
        }

        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            // Set directly, so the scale ends exactly on the ending scale.
            transform.localScale = endingScale;
            if (callback != null)
            {
                callback.Invoke();
            }
            Destroy(this);
        }
        else
        {
            transform.localScale = Vector3.Lerp(startingScale, endingScale, elapsed / time);
        }
    }

    /// <summary>
    /// Leaves the scale where it is and removes the lerp without calling back.
    /// </summary>
    public void StopWithoutInvoking()
    {
        isStopped = true;
        Destroy(this);
    }
}
