using UnibusEvent;
using UnityEngine;

/// <summary>
/// Turns a horizontal mouse or touch swipe into SWIPE_LEFT or SWIPE_RIGHT.
/// </summary>
public class InputController : MonoBehaviour
{
    [SerializeField]
    float minimalSwipeDistance = 100f;

    Vector3 pressedPosition;

    public static string Identifier => "Input";

    public enum Event
    {
        SWIPE_LEFT,
        SWIPE_RIGHT
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressedPosition = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // In screen pixels; a shorter swipe does nothing.
            float distance = Input.mousePosition.x - pressedPosition.x;
            if (distance >= minimalSwipeDistance)
            {
                Unibus.DispatchTag(Identifier + Event.SWIPE_RIGHT);
            }
            else if (distance <= -minimalSwipeDistance)
            {
                Unibus.DispatchTag(Identifier + Event.SWIPE_LEFT);
            }
        }
    }
}
