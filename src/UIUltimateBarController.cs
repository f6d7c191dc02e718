/*
 * Ultimate charge bar. Each cleared obstacle grows the fill by one step out of nbWallsToUltimate,
 * and the last step swaps in the full graphic and raises canUltimate. Metamorphosis, failure, the
 * end of an ultimate or a non-cube ultimate drain the bar, after which Reset returns it to
 * filling. The fill height is animated by ScaleByLerp components tracked in currentScaleByLerp, so
 * a drain can stop the running one.
 */
using UnityEngine;
using UnityEngine.Events;
using UnibusEvent;

public class UIUltimateBarController : MonoBehaviour
{
    [SerializeField]
    IntVariable nbWallsToUltimate;
    [SerializeField]
    GameEvent canUltimate;
    public GameObject fill;
    public GameObject full;

    /// <summary>
    /// FILLING accepts obstacle steps; FILLED and EMPTYING ignore them until Reset.
    /// </summary>
    public enum BarState
    {
        FILLING,
        FILLED,
        EMPTYING
    }

    BarState barState;
    int nbFilled;
    ScaleByLerp currentScaleByLerp;

    void Start()
    {
        this.BindUntilDestroy<int>(ShapeController.Identifier + ShapeController.Event.DONE_OBSTACLE, (int _) => {
            Fill();
        });
        this.BindUntilDestroy<Shape>(PlayerController.Identifier + PlayerController.Event.METAMORPH, (Shape shape) => {
            Empty(true);
        });
        this.BindUntilDestroy<Shape>(ShapeController.Identifier + ShapeController.Event.DO_ULTIMATE, (Shape shape) => {
            // A cube ultimate leaves the bar alone here; for the cube, only the END_ULTIMATE event
            // drains it.
            if (shape != Shape.CUBE)
            {
                Empty(false);
            }            
        });
        this.BindUntilDisable<ShapeEndUltimateEvent>(ShapeController.Identifier + ShapeController.Event.END_ULTIMATE, (ShapeEndUltimateEvent shapeEndUltimateEvent) => {
            Empty(true);
        });
        this.BindUntilDestroy<int>(PlayerController.Identifier + PlayerController.Event.FAIL, (int _) => {
            Empty(true);
        });
        Reset();
    }

    void Reset()
    {
        barState = BarState.FILLING;
        nbFilled = 0;
        currentScaleByLerp = null;
        UpdateFillTextureSize();
        fill.SetActive(true);
        full.SetActive(false);
    }

    void Fill()
    {
        if (barState != BarState.FILLING)
        {
            return;
        }
        nbFilled++;
        // With nbWallsToUltimate at 5, the fifth obstacle scales to 5/5 = 1 and calls Filled once
        // that lerp ends.
        if (nbFilled == nbWallsToUltimate.Value)
        {
            UpdateFillTextureSize(Filled);
            canUltimate.Raise();
        } else {
            UpdateFillTextureSize();
        }
    }

    void UpdateFillTextureSize(UnityAction callback = null)
    {
        currentScaleByLerp = fill.AddComponent<ScaleByLerp>();
        // The y scale is the filled fraction, so 2 of 5 gives 0.4; the float cast keeps integer
        // division from rounding it to 0.
        Vector3 endingScale = new Vector3(fill.transform.localScale.x, (float)nbFilled / nbWallsToUltimate.Value, fill.transform.localScale.z);
        currentScaleByLerp.Init(endingScale, callback, 0.2f);
    }

    void Filled()
    {
        barState = BarState.FILLED;
        fill.SetActive(false);
        full.SetActive(true);
    }
    
    void Empty(bool endUltimate)
    {
        // A new drain stops the running lerp, a grow or a drain, without running its callback.
        if (currentScaleByLerp != null)
        {
            currentScaleByLerp.StopWithoutInvoking();
        }        
        barState = BarState.EMPTYING;
        fill.SetActive(true);
        full.SetActive(false);
        // A non-cube ultimate drains slowly over 8 seconds, while every other drain takes 0.2.
        ReduceFillSizeUntilNone(Reset, endUltimate ? 0.2f : 8f);
    }

    void ReduceFillSizeUntilNone(UnityAction callback, float time)
    {
        nbFilled = 0;
        currentScaleByLerp = fill.AddComponent<ScaleByLerp>();
        Vector3 endingScale = new Vector3(fill.transform.localScale.x, 0f, fill.transform.localScale.z);
        currentScaleByLerp.Init(endingScale, callback, time);
    }
}
