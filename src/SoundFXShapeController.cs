/*
 * Plays shape sound effects from bus events bound until disable. Every jump plays the jump sound,
 * and an ultimate plays a sound only for the cube.
 */
using UnityEngine;
using UnibusEvent;

public class SoundFXShapeController : SoundFX
{
    protected override void Init()
    {
        this.BindUntilDisable<int>(ShapeController.Identifier + ShapeController.Event.JUMP, (int _) =>
        {
            PlaySound(Sound.SHAPE_JUMP);
        });

        this.BindUntilDisable<Shape>(ShapeController.Identifier + ShapeController.Event.DO_ULTIMATE, (Shape shape) =>
        {
            switch (shape)
            {
                case Shape.CUBE:
                    PlaySound(Sound.SHAPE_ULTI_CUBE);
                    break;
                // Other shapes have no ultimate sound and stay silent.
                default:
                    break;
            }
        });
    }
}
