/*
 * Star shape; its ultimate does nothing visible here and ends naturally when an 8.0 Timer fires.
 */
using UnibusEvent;
using UnityEngine;
using UnityEngine.Audio;

public class ShapeStarController : ShapeController
{
    protected override void Init()
    {
        this.currentShape = Shape.STAR;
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
