/*
 * Forwards the EndJump animation event from the model up to the ShapeController found in its
 * parents.
 */
using UnityEngine;

public class ShapeAnimationReceiver : MonoBehaviour
{
    private ShapeController shapeController;

    private void Start()
    {
        this.shapeController = this.transform.FindFirstComponentInParent<ShapeController>();
    }

    // Invoked by AnimationEvent
    public void EndJump()
    {
        this.shapeController.EndJump();
    }
}
