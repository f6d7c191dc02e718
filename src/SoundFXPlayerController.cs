/*
 * Plays the move sound when the player changes position and the metamorph sound when
 * PlayerController sends METAMORPH; the new shape value goes unused.
 */
using UnibusEvent;
using UnityEngine;

public class SoundFXPlayerController : SoundFX
{
    protected override void Init()
    {
        this.BindUntilDisable<int>(PlayerMoveController.Identifier + PlayerMoveController.Event.MOVE, delegate (int _)
        {
            this.PlaySound(SoundFX.Sound.PLAYER_MOVE);
        });
        this.BindUntilDisable<Shape>(PlayerController.Identifier + PlayerController.Event.METAMORPH, delegate (Shape shape)
        {
            this.PlaySound(SoundFX.Sound.PLAYER_METAMORPH);
        });
    }
}
