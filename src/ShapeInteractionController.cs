/*
 * Trigger handler on the shape's collider that turns contacts into calls on the ShapeController
 * above it, by collider tag and obstacle type.
 */
using UnibusEvent;
using UnityEngine;

public class ShapeInteractionController : MonoBehaviour
{
    private ShapeController shapeController;

    private void Start()
    {
        this.shapeController = base.transform.FindFirstComponentInParent<ShapeController>();
    }

    private void OnTriggerEnter(Collider collider)
    {
        // This check does not return, so the same collider also goes through the obstacle lookup
        // below.
        if (collider.CompareTag("ObstacleDone"))
        {
            this.shapeController.DoneObstacle();
        }

        ObstacleController obstacleController = collider.transform.FindFirstComponentInParent<ObstacleController>();
        if (obstacleController != null)
        {
            // A Jumper collider only starts the jump; it does not disable the obstacle's
            // colliders.
            if (collider.CompareTag("Jumper"))
            {
                // Animation
                this.shapeController.Jump(obstacleController);
            }
            else
            {
                // Types missing from this switch do nothing, yet their colliders are still
                // disabled below.
                switch (obstacleController.type)
                {
                    case ObstacleType.WALL:
                        this.shapeController.TouchWall(collider.transform.FindFirstComponentInParent<WallController>());
                        break;
                    case ObstacleType.METAMORPHER:
                        this.shapeController.Metamorph();
                        break;
                    case ObstacleType.INVERTER:
                        this.shapeController.Invert();
                        break;
                    case ObstacleType.WALL_LIGHT_SPEED:
                        this.shapeController.TouchWallLightSpeed();
                        break;
                }
                // Reached for every non-Jumper contact, whatever the obstacle type.
                obstacleController.DisableColliders();
            }
        }
    }
}
