using UnityEngine;

/// <summary>
/// Moves the object's position to a target in a fixed time, then removes itself.
/// </summary>
public class MoveByLerp : MonoBehaviour
{
    const float duration = 0.1f;

    Vector3 startingPosition;
    Vector3 target;
    float elapsed;

    public void Init(Vector3 target)
    {
        startingPosition = transform.position;
        this.target = target;
        elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            // Set directly, so the move ends exactly on the target.
            transform.position = target;
            Destroy(this);
        }
        else
        {
            transform.position = Vector3.Lerp(startingPosition, target, elapsed / duration);
        }
    }
}
