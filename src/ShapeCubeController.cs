/*
 * Cube shape whose ultimate swaps in a rock model. As rock, a wall of another shape starts no
 * jump; the "ultimate" bool is set instead, the touch makes the wall fall, ends the ultimate as
 * natural, and shifts back to the cube model after a Timer delay of 0.4. A fail or metamorph ends
 * the rock at once instead.
 */
using UnibusEvent;
using UnityEngine;
using UnityEngine.Events;

public class ShapeCubeController : ShapeController
{
    [Header("Specific variables")]
    [SerializeField]
    private GameObject rockModelPrefab;
    [SerializeField]
    private GameEvent rockBrokeWall;

    private bool isRock;

    private Timer currentTimerUltimate;

    protected override void Init()
    {
        this.currentShape = Shape.CUBE;

        this.isRock = false;
    }

    protected override void UltimateAction()
    {
        // Change animator
        this.shapeShifterController.Shift(rockModelPrefab);

        // Variables
        this.isRock = true;
    }

    protected override void EndUltimate(bool naturally = false)
    {
        // A broken wall shifts back after its animation; a fail or a metamorph shifts back at once,
        // keeping the fail pose.
        if (this.isRock && !naturally)
        {
            // Shift brings a new Animator through the shifted listener, so the fail bool is
            // carried over by hand.
            bool failed = this.currentAnimator.GetBool("fail");
            this.ShapeShiftToOriginal();
            this.currentAnimator.SetBool("fail", failed);
        }
        this.isRock = false;

        base.EndUltimate(naturally);
    }

    private void ShapeShiftToOriginal()
    {
        this.shapeShifterController.Shift(originalModelPrefab);
    }

    public override void Jump(ObstacleController obstacleController)
    {
        if (this.isRock && obstacleController.type == ObstacleType.WALL)
        {
            WallController wallController = obstacleController.gameObject.GetComponent<WallController>();
            // A cube-shaped wall is jumped as usual even as rock.
            if (this.currentShape != wallController.shape)
            {
                this.currentAnimator.SetBool("ultimate", true);
                return;
            }
        }

        base.Jump(obstacleController);
    }

    public override void TouchWall(WallController wallController)
    {
        if (this.isRock)
        {
            if (this.currentShape != wallController.shape)
            {
                this.rockBrokeWall.Raise();

                wallController.Fall();

                // Ended as natural so the override leaves the rock model up; the Timer below does
                // the shift back.
                this.EndUltimate(true);

                Timer timer = gameObject.AddComponent<Timer>();
                timer.Init(this.ShapeShiftToOriginal, 0.4f);
            }
        }
        else
        {
            base.TouchWall(wallController);
        }
    }
}
