/*
 * One ultimate icon. Appear and Disappear set the appear flag on its Animator. EndDisappear fires
 * the disappeared listeners, which the container uses to know when to show the next icon.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIUltimateIconController : MonoBehaviour
{
    Animator animator;

    UnityEvent disappeared;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// The event is created on first use; clearing or invoking it before then does nothing.
    /// </summary>
    public void AddListenerDisappeared(UnityAction callback)
    {
        if (disappeared == null)
        {
            disappeared = new UnityEvent();
        }

        disappeared.AddListener(callback);
    }

    public void ClearListenersDisappeared()
    {
        if (disappeared != null)
        {
            disappeared.RemoveAllListeners();
        }
    }

    void InvokeDisappeared()
    {
        if (disappeared != null)
        {
            disappeared.Invoke();
        }
    }

    public void Appear()
    {
        animator.SetBool("appear", true);
    }

    public void Disappear()
    {
        animator.SetBool("appear", false);
    }

    public void EndDisappear()
    {
        InvokeDisappeared();
    }
}
