using UnibusEvent;
using UnityEngine;

public class SoundFXGeneralController : SoundFX
{
    protected override void Init()
    {
        // FAIL is dispatched twice per fail, so this sound plays twice.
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
