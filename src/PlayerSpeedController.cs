/*
 * Writes run and jump speeds to the player's current Animator from a level counter set by
 * CHANGE_LEVEL, reset to 0 on FAIL without a write, and re-applied after each metamorph.
 */
using UnibusEvent;
using UnityEngine;

public class PlayerSpeedController : MonoBehaviour
{
    private PlayerController playerController;
    
    public int level;

    private void Start()
    {
        this.playerController = base.GetComponent<PlayerController>();
        this.level = 0;

        this.playerController.AddMetamorphedListener(this.UpdateSpeed);
        
        this.BindUntilDisable<int>(GameController.Identifier + GameController.Event.CHANGE_LEVEL, delegate (int level)
        {
            this.level = level;
            this.UpdateSpeed();
        });
        this.BindUntilDisable<int>(PlayerController.Identifier + PlayerController.Event.FAIL, delegate (int _)
        {
            this.level = 0;
        });
    }

    public void UpdateSpeed()
    {
        // Linear in level: level 0 gives runSpeed 1.44 and jumpSpeed 1.18; level 10 gives 1.96 and
        // 1.58.
        playerController.CurrentAnimator.SetFloat("runSpeed", 0.052f * this.level + 1.44f);
        playerController.CurrentAnimator.SetFloat("jumpSpeed", 0.04f * this.level + 1.18f);
    }
}
