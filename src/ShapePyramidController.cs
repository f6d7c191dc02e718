/*
 * Pyramid shape; its ultimate has no action of its own and ends naturally when a Timer of 8.0
 * fires.
 */
using UnibusEvent;
using UnityEngine;

public class ShapePyramidController : ShapeController
{
    protected override void Init()
    {
        this.currentShape = Shape.PYRAMID;
    }

    protected override void UltimateAction()
    {
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            this.EndUltimate(true);
        }, 8.0f);
    }
}
