/*
 * Sphere shape; like the pyramid, its ultimate only starts a Timer of 8.0 that ends it as natural.
 */
using UnibusEvent;
using UnityEngine;

public class ShapeSphereController : ShapeController
{
    protected override void Init()
    {
        this.currentShape = Shape.SPHERE;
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
