/*
 * Moves the menu camera between menu and shop through the goToShop flag on its Animator.
 */
using UnityEngine;

public class MenuCameraController : MonoBehaviour
{
    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    public void GoToShop()
    {
        // Going to the shop waits half a second through a new Timer component, but going back to
        // the menu takes effect at once.
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            animator.SetBool("goToShop", true);
        }, 0.5f);
    }

    public void GoToMenu()
    {
        animator.SetBool("goToShop", false);
    }
}
