using UnityEngine;

/// <summary>
/// Sits on each obstacle; the player's interaction reads its type.
/// </summary>
public class ObstacleController : MonoBehaviour
{
    public ObstacleType type;

    public static string Identifier => "Obstacle";

    public enum Event
    {
        INVERT
    }

    public void DisableColliders()
    {
        foreach (Collider collider in GetComponentsInChildren<Collider>())
        {
            collider.enabled = false;
        }
    }
}
