/*
 * Plays the wall invert sound whenever the obstacle invert event arrives; the binding lasts until
 * disable.
 */
using UnityEngine;
using UnibusEvent;

public class SoundFXWallController : SoundFX
{
    protected override void Init()
    {
        this.BindUntilDisable<int>(ObstacleController.Identifier + ObstacleController.Event.INVERT, (int _) =>
        {
            PlaySound(Sound.WALL_INVERT);
        });
    }
}
