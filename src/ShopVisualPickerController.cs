/*
 * Moves the shop's selection marker to a position by adding a MoveUIByLerp that lasts 0.1 seconds.
 */
using UnityEngine;

public class ShopVisualPickerController : MonoBehaviour
{
    public void MoveTo(Vector3 position)
    {
        MoveUIByLerp moveUIByLerp = gameObject.AddComponent<MoveUIByLerp>();
        moveUIByLerp.Init(position, null, .1f, false);
    }
}
