/*
 * Wall obstacle tagged with the shape that passes it, SPHERE unless set. Fall sets the animator's
 * "fall" bool and then notifies fell listeners, as the rock cube does when it breaks a wall.
 */
using UnityEngine;
using UnityEngine.Events;

public class WallController : MonoBehaviour
{
    public Shape shape = Shape.SPHERE;

    // Animation settings
   private Animator animator;

    // Events
    private UnityEvent fell;

    private void Start()
    {
        this.animator = base.GetComponentInChildren<Animator>();
    }

    //Fall
    public void Fall()
    {
        this.animator.SetBool("fall", true);
        this.InvokeFell();
    }

    public void AddListenerFell(UnityAction callback)
    {
        if (this.fell == null)
        {
            this.fell = new UnityEvent();
        }
        this.fell.AddListener(callback);
    }

    private void InvokeFell()
    {
        if (this.fell != null)
        {
            this.fell.Invoke();
        }
    }
}
