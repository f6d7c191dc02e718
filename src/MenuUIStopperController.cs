/*
 * Toggles a menu UI element through the stop flag on its Animator, either at once or after a
 * delay. With hideOnStart set, Start sets the flag right away.
 */
using UnityEngine;

public class MenuUIStopperController : MonoBehaviour
{
    Animator animator;

    [SerializeField]
    bool hideOnStart;

    void Start()
    {
        animator = GetComponent<Animator>();
        if (hideOnStart)
        {
            Stop();
        }
    }

    public void Begin()
    {
        animator.SetBool("stop", false);
    }

    public void Stop()
    {
        animator.SetBool("stop", true);
    }

    public void BeginAfterDelay(float delay)
    {
        // Each delayed call adds its own Timer, so pending calls can overlap and the last one to
        // fire sets the final state.
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            animator.SetBool("stop", false);
        }, delay);
    }

    public void StopAfterDelay(float delay)
    {
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            animator.SetBool("stop", true);
        }, delay);
    }
}
