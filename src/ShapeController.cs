/*
 * Base behaviour for one player shape: at Start it sets the shape through the subclass Init,
 * shifts in that shape's selected skin model, and listens for the ultimate button and for
 * CONTINUE. Collisions arrive from ShapeInteractionController as Jump, TouchWall, Metamorph and
 * the like, while fail and metamorph go up to PlayerController. An ultimate runs through Ultimate,
 * DoUltimate and EndUltimate, guarded by isInUltimate so it starts and ends once, and is deferred
 * to EndJump when asked for mid-jump. Start and end are announced both as Unibus tags and as
 * GameEvent assets.
 */
using UnibusEvent;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Payload of END_ULTIMATE; IsNatural is true when the timer ran out or the rock broke a wall.
/// </summary>
public class ShapeEndUltimateEvent
{
    private Shape shape;
    
    private bool isNatural;

    public ShapeEndUltimateEvent(Shape shape, bool isNatural)
    {
        this.shape = shape;
        this.isNatural = isNatural;
    }

    public Shape Shape
    {
        get
        {
            return this.shape;
        }
    }

    public bool IsNatural
    {
        get
        {
            return this.isNatural;
        }
    }
}

public abstract class ShapeController : MonoBehaviour
{
    // Player
    protected PlayerController playerController;

    // Animator component of the Animator attached to this object
    protected Animator currentAnimator;

    // Asset that does the shape shifting for this shape
    protected ShapeShifterController shapeShifterController;

    // Shifted object
    protected GameObject originalModelPrefab;

    // Shape
    protected Shape currentShape;

    // Control multi-instances
    private bool isBeingDestroyed;

    /// <summary>
    /// Set by Metamorph and never cleared, since PlayerController destroys this instance straight
    /// after; it blocks a late ultimate in that window.
    /// </summary>
    private bool isMetamorphing;

    // Ultimate
    private bool isInUltimate;

    // If player taps twice to use ability, when the first one is during jump animation, do ability after jumping
    private bool ultimateAfterJump;

    [Header("Shared variables")]
    [SerializeField]
    private ShapesModelListDefinitions shapesModelListDefinitions;

    /// <summary>
    /// When set, the first skin appears without starting the Jump animation.
    /// </summary>
    [SerializeField]
    private bool skipJumpOnFirstApply;

    // Events
    [SerializeField]
    private GameEvent doUltimate;
    [SerializeField]
    private GameEvent endUltimate;
    [SerializeField]
    private GameEvent doneObstacle;

    public static string Identifier
    {
        get
        {
            return "Shape";
        }
    }

    public enum Event
    {
        JUMP,
        GET_COIN,
        DO_ULTIMATE,
        END_ULTIMATE,
        DONE_OBSTACLE
    }

    private void Start()
    {
        this.playerController = base.transform.FindFirstComponentInParent<PlayerController>();

        this.shapeShifterController = GetComponent<ShapeShifterController>();
        this.shapeShifterController.AddListenerShifted(this.UpdateCurrentAnimator);
        
        this.isBeingDestroyed = false;
        this.isMetamorphing = false;
        this.isInUltimate = false;
        this.ultimateAfterJump = false;

        // Init must run first: FirstApplySkin looks up the model by currentShape.
        this.Init();
        this.FirstApplySkin();

        this.BindUntilDisable<int>(UIClickableUltimateIconController.Identifier + UIClickableUltimateIconController.Event.DO_ULTIMATE, delegate(int _)
        {
            // Unity's Destroy takes effect at frame end, so this instance can still hear the tag
            // after Destroy; the flag drops it.
            if (this.isBeingDestroyed)
            {
                return;
            }
            this.Ultimate();
        });
        this.BindUntilDisable<int>(ContinueController.Identifier + ContinueController.Event.CONTINUE, delegate (int _)
        {
            this.Resume();
        });
    }

    // Overrideable methods

    protected abstract void Init();

    protected abstract void UltimateAction();
    /// <summary>
    /// Clears the fail bool set by PlayerController.Fail when CONTINUE arrives.
    /// </summary>
    private void Resume()
    {
        this.currentAnimator.SetBool("fail", false);
    }

    private void FirstApplySkin()
    {
        this.originalModelPrefab = this.shapesModelListDefinitions.GetShapeModel(this.currentShape).prefab;
        this.shapeShifterController.Shift(originalModelPrefab);

        // Taken after Shift, when the new model is already a child.
        this.currentAnimator = GetComponentInChildren<Animator>();

        if (!this.skipJumpOnFirstApply)
        {
            this.currentAnimator.SetBool("jump", true);
            // Starts the Jump state at 30% of its normalized time rather than from the beginning.
            this.currentAnimator.Play("Jump", -1, 0.3f);
        }
    }

    protected bool IsJumping
    {
        get
        {
            // Reads the jump bool, which Jump sets and EndJump clears.
            return this.currentAnimator.GetBool("jump");
        }
    }

    public virtual void Jump(ObstacleController obstacleController)
    {
        this.currentAnimator.Play("Jump", -1, 0);
        this.currentAnimator.SetBool("jump", true);
        
        Unibus.DispatchTag(ShapeController.Identifier + Event.JUMP);
    }

    public virtual void EndJump()
    {
        this.currentAnimator.SetBool("jump", false);

        // An ultimate requested during the jump runs now; CanUltimate may still refuse it.
        if (this.ultimateAfterJump)
        {
            this.Ultimate();
            this.ultimateAfterJump = false;
        }
    }

    public virtual void TouchWall(WallController wallController)
    {
        if (this.currentShape != wallController.shape)
        {
            this.Fail();
        }
    }

    public void TouchWallLightSpeed()
    {
        this.Fail();
    }
    public void Fail()
    {
        // Drops any deferred ultimate so it cannot fire after a fail.
        this.ultimateAfterJump = false;

        this.playerController.Fail();

        // Runs after PlayerController.Fail so an overriding EndUltimate can read the fail bool
        // already set.
        this.EndUltimate();
    }

    public virtual void Invert()
    {
        Unibus.DispatchTag(ObstacleController.Identifier + ObstacleController.Event.INVERT);
    }

    public virtual void Metamorph()
    {
        // End ultimate to set variables properly
        this.EndUltimate();

        // Break inertia
        this.isMetamorphing = true;

        // Destroy and instantiate new shape in playerController
        this.playerController.Metamorph();
    }

    private void Ultimate()
    {
        if (!this.CanUltimate())
        {
            return;
        }

        // Mid-jump requests are stored and handled by EndJump.
        if (this.IsJumping)
        {
            this.ultimateAfterJump = true;
        }
        else
        {
            this.DoUltimate();
        }
    }

    private void DoUltimate()
    {
        // The shape's own action runs before isInUltimate is set and the tags go out.
        this.UltimateAction();

        // Variables
        this.isInUltimate = true;

        // Events
        Unibus.Dispatch<Shape>(ShapeController.Identifier + Event.DO_ULTIMATE, this.currentShape);
        this.doUltimate.Raise();
    }

    // Overrideable because rock cube end natural ultimate when walls breaks
    protected virtual void EndUltimate(bool naturally = false)
    {
        // Makes repeated ends harmless: a fail after a timer already ended the ultimate sends
        // nothing.
        if (!this.isInUltimate)
        {
            return;
        }

        this.isInUltimate = false;

        ShapeEndUltimateEvent shapeEndUltimateEvent = new ShapeEndUltimateEvent(this.currentShape, naturally);

        // Events
        Unibus.Dispatch<ShapeEndUltimateEvent>(ShapeController.Identifier + Event.END_ULTIMATE, shapeEndUltimateEvent);
        this.endUltimate.Raise();
    }

    // Animation Events

    public virtual void EndUltimateAnimation()
    {
    }

    public void DoneObstacle()
    {
        Unibus.DispatchTag(ShapeController.Identifier + Event.DONE_OBSTACLE);
        this.doneObstacle.Raise();
    }

    // Utils
    private void UpdateCurrentAnimator()
    {
        this.currentAnimator = this.shapeShifterController.Animator;
    }

    protected bool CanUltimate()
    {
        // Refused while an ultimate runs or a metamorph is under way.
        return !this.isInUltimate && !this.isMetamorphing;
    }

    public void Destroy()
    {
        // Marked before Destroy so handlers firing later in this frame can skip the instance.
        this.isBeingDestroyed = true;
        Destroy(gameObject);
    }
}
