/*
 * Owns the player's current shape: it finds the live ShapeController under this object, trims the
 * prefab list to unlocked shapes at Start, and on Metamorph destroys the current shape instance
 * and spawns a random other unlocked one as a child. It keeps its Animator reference in step with
 * the shape's ShapeShifterController, so PlayerSpeedController writes speeds to whichever model is
 * showing. Metamorph and Fail report out through a Unibus tag built from Identifier plus an Event
 * name, and through a GameEvent asset; Metamorph also invokes the local UnityEvent.
 */
using System;
using UnibusEvent;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PlayerController : MonoBehaviour
{
    public Shape currentShape;
    [SerializeField]
    private GameEvent playerFailEvent;
    [SerializeField]
    private GameEvent metamorphedEvent;
    [SerializeField]
    private ShapeVariable currentShapeVariable;
    public List<ShapeDefinition> playerPrefabs;
    [SerializeField]
    private UnlockedSkinsVariable unlockedSkins;

    // Animator that is active now.
    private Animator currentAnimator;

    /// <summary>
    /// Fail only animates and raises events when this is false; with it set, a fail leaves the run
    /// going.
    /// </summary>
    public bool DEBUG_MODE = true;

    // Asset responsible of updating animator's variables
    private PlayerSpeedController playerSpeedController;
    private ShapeController currentShapeController;

    // Events
    private UnityEvent metamorphed;

    /// <summary>
    /// Prefix for Unibus tags: "Player" + Event.METAMORPH concatenates the enum name, giving
    /// "PlayerMETAMORPH", which listeners build the same way.
    /// </summary>
    public static string Identifier
    {
        get
        {
            return "Player";
        }
    }

    public Shape CurrentShape
    {
        get
        {
            return this.currentShape;
        }
        set
        {
            this.currentShape = value;
        }
    }

    public Animator CurrentAnimator
    {
        get
        {
            return this.currentAnimator;
        }
    }

    private void Start()
    {
        this.currentAnimator = base.GetComponentInChildren<Animator>();
        this.playerSpeedController = base.GetComponent<PlayerSpeedController>();
        this.currentShapeController = base.GetComponentInChildren<ShapeController>();
        this.currentShapeVariable.Value = Shape.CUBE;

        this.AddCurrentShapeShiftedListener();
        this.RemoveLockedShapes();
    }

    private void AddCurrentShapeShiftedListener()
    {
        // The ShapeShifterController must sit on the same GameObject as the ShapeController, since
        // GetComponent looks only there.
        ShapeShifterController shapeShifterController = this.currentShapeController.gameObject.GetComponent<ShapeShifterController>();
        // Each shift swaps the model and its Animator, so the reference is refreshed and the speed
        // parameters are written again onto the new Animator.
        shapeShifterController.AddListenerShifted(() =>
        {
            this.currentAnimator = shapeShifterController.Animator;

            this.playerSpeedController.UpdateSpeed();
        });
    }

    // Remove the ShapeController of the non-purchased shapes
    private void RemoveLockedShapes()
    {
        List<ShapeDefinition> unlockedShapes = new List<ShapeDefinition>();
        foreach (ShapeDefinition playerPrefab in this.playerPrefabs)
        {
            if (!this.unlockedSkins.IsLocked(playerPrefab.shape))
            {
                unlockedShapes.Add(playerPrefab);
            }
        }

        // Metamorph draws only from this filtered list, so a locked shape is never spawned.
        this.playerPrefabs = unlockedShapes;
    }

    public void AddMetamorphedListener(UnityAction callback)
    {
        if (this.metamorphed == null)
        {
            this.metamorphed = new UnityEvent();
        }
        this.metamorphed.AddListener(callback);
    }

    private void InvokeMetamorphed()
    {
        if (this.metamorphed != null)
        {
            this.metamorphed.Invoke();
        }
    }

    // Animator changes called by other components
    //Metamorph
    public void Metamorph()
    {
        // Destroy current shape
        this.currentShapeController.Destroy();

        // Filter current shape
        int currentShapeIndex = this.playerPrefabs.FindIndex(delegate(ShapeDefinition shapeDefinition)
        {
            return shapeDefinition.shape == this.currentShape;
        });

        // Trace: prefabs CUBE, SPHERE, PYRAMID with SPHERE current gives index 1, leaving CUBE and
        // PYRAMID; Random.Range with int bounds excludes the max, so it returns 0 or 1.
        List<ShapeDefinition> restShapes = new List<ShapeDefinition>(this.playerPrefabs);
        // With only one unlocked shape, that shape is made again.
        if (restShapes.Count > 1)
        {
            restShapes.RemoveAt(currentShapeIndex);
        }

        // Get random shape, but different from the current one where another is unlocked
        ShapeDefinition nextShapeDefinition = restShapes[UnityEngine.Random.Range(0, restShapes.Count)];

        // Instantiate next shape
        GameObject instance = Instantiate(nextShapeDefinition.prefab);
        instance.name = nextShapeDefinition.prefab.name;
        // Parented under the player and placed at its local origin, so the new shape takes over
        // the player's position.
        instance.transform.SetParent(base.transform);
        instance.transform.localPosition = Vector3.zero;

        this.currentShape = nextShapeDefinition.shape;
        this.currentShapeVariable.Value = nextShapeDefinition.shape;

        this.currentShapeController = instance.GetComponent<ShapeController>();

        // Hooked now, before the new instance's Start runs its first Shift, so the player's
        // Animator reference follows that shift.
        this.AddCurrentShapeShiftedListener();

        // Events
        Unibus.Dispatch<Shape>(PlayerController.Identifier + Event.METAMORPH, this.currentShape);
        this.InvokeMetamorphed();
        this.metamorphedEvent.Raise();
    }

    //Fail
    public void Fail()
    {
        // Animator
        if (!DEBUG_MODE) {
            this.currentAnimator.SetBool("fail", true);

            // Events
            Unibus.DispatchTag(PlayerController.Identifier + Event.FAIL);
            this.playerFailEvent.Raise();
        }
    }

    public enum Event
    {
        METAMORPH,
        FAIL
    }
}
