/*
 * Plays the fail sound on the player's FAIL tag; PlayRockBrokeWall plays that same clip when
 * called.
 */
using UnibusEvent;
using UnityEngine;

public class SoundFXGeneralController : SoundFX
{
    protected override void Init()
    {
        this.BindUntilDisable<int>(PlayerController.Identifier + PlayerController.Event.FAIL, delegate (int _)
        {
            this.PlaySound(SoundFX.Sound.FAIL);
        });
    }

    public void PlayRockBrokeWall()
    {
        this.PlaySound(SoundFX.Sound.FAIL);
    }
}
