using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves a UI element to a position in the given time, calls back if a callback was given, then
/// removes itself; local moves localPosition instead of position.
/// </summary>
public class MoveUIByLerp : MonoBehaviour
{
    Vector3 startingPosition;
    Vector3 endingPosition;
    UnityAction callback;
    float time;
    bool local;
    float elapsed;

    public void Init(Vector3 position, UnityAction callback, float time, bool local)
    {
        startingPosition = local ? transform.localPosition : transform.position;
        endingPosition = position;
        this.callback = callback;
        this.time = time;
        this.local = local;
        elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            // Set directly, so the move ends exactly on the position.
            SetPosition(endingPosition);
            if (callback != null)
            {
                callback.Invoke();
            }
            Destroy(this);
        }
        else
        {
            SetPosition(Vector3.Lerp(startingPosition, endingPosition, elapsed / time));
        }
    }

    void SetPosition(Vector3 position)
    {
        if (local)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
    }
}
