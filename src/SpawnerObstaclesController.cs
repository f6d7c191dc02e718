/*
 * Keeps a snapshot of game state from Unibus tags: whether obstacles are inverted, the player's
 * last shape, and whether an ultimate runs. Each spawned instance gets that snapshot through
 * ObstaclesController.Init, and the spawner relays every obstacle those instances report to its
 * own listeners.
 */
using UnibusEvent;
using UnityEngine;
using UnityEngine.Events;

public class SpawnerObstaclesController : SpawnerSubscriber
{
    private ObstacleEvent instantiatedObstacle;
    private bool isInverted;
    private bool isInUltimate;

    /// <summary>
    /// Holds the Shape enum's default until the first METAMORPH tag arrives.
    /// </summary>
    private Shape currentPlayerShape;

    protected override void Init()
    {
        this.isInverted = false;
        this.BindUntilDisable<int>(ObstacleController.Identifier + ObstacleController.Event.INVERT, delegate (int _)
        {
            this.Invert();
        });
        this.BindUntilDisable<Shape>(PlayerController.Identifier + PlayerController.Event.METAMORPH, delegate (Shape shape)
        {
            this.ChangePlayerShape(shape);
        });
        this.BindUntilDisable<Shape>(ShapeController.Identifier + ShapeController.Event.DO_ULTIMATE, delegate (Shape shape)
        {
            this.isInUltimate = true;
        });
        this.BindUntilDisable<ShapeEndUltimateEvent>(ShapeController.Identifier + ShapeController.Event.END_ULTIMATE, delegate (ShapeEndUltimateEvent shapeEndUltimateEvent)
        {
            // Any END_ULTIMATE clears it, natural or not.
            this.isInUltimate = false;
        });
    }

    // Invert obstacles
    private void Invert()
    {
        // A toggle: two INVERT tags return obstacles to normal.
        this.isInverted = !this.isInverted;
    }

    // Get player shape
    private void ChangePlayerShape(Shape shape)
    {
        this.currentPlayerShape = shape;
    }

    public void AddListenerInstantiatedObstacle(UnityAction<GameObject> callback)
    {
        // Created on the first subscription; with none, invoking does nothing.
        if (this.instantiatedObstacle == null)
        {
            this.instantiatedObstacle = new ObstacleEvent();
        }
        this.instantiatedObstacle.AddListener(callback);
    }

    private void InvokeInstantiatedObstacle(GameObject instance)
    {
        if (this.instantiatedObstacle != null)
        {
            this.instantiatedObstacle.Invoke(instance);
        }
    }

    protected override void HandleInstance(GameObject instance)
    {
        ObstaclesController obstaclesController = instance.GetComponent<ObstaclesController>();

        // Each obstacle this instance reports is passed on to AddListenerInstantiatedObstacle
        // subscribers.
        obstaclesController.AddListenerInstantiated(this.InvokeInstantiatedObstacle);

        obstaclesController.Init(this.currentPlayerShape, this.isInUltimate, this.isInverted);
    }
}
