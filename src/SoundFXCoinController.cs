/*
 * Plays the coin sound each time a GET_COIN tag is sent by a coin pickup.
 */
using UnibusEvent;
using UnityEngine;

public class SoundFXCoinController : SoundFX
{
    protected override void Init()
    {
        this.BindUntilDisable<int>(ShapeController.Identifier + ShapeController.Event.GET_COIN, delegate (int _)
        {
            this.PlaySound(SoundFX.Sound.GET_COIN);
        });
    }
}
