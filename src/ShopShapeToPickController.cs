/*
 * One shop shape button. Pick notifies listeners registered through AddListenerPicked and sets the
 * pick flag on its Animator, and Unpick clears it. With pickOnEnable set, it picks itself shortly
 * after being enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class ShopShapeToPickController : MonoBehaviour
{
    [SerializeField]
    Shape type;
    [SerializeField]
    bool pickOnEnable;

    Animator animator;

    UnityEvent picked;

    public Shape Type => type;

    void Awake()
    {
        animator = GetComponent<Animator>();        
    }

    void OnEnable()
    {
        if (pickOnEnable)
        {
            // Picks after 0.1 seconds, so the listeners that the shape picker adds in its Start are
            // in place.
            Timer timer = gameObject.AddComponent<Timer>();
            timer.Init(Pick, .1f);
        }
    }

    /// <summary>
    /// The event is created on first use, so with no listener Pick only animates.
    /// </summary>
    public void AddListenerPicked(UnityAction callback)
    {
        if (picked == null)
        {
            picked = new UnityEvent();
        }

        picked.AddListener(callback);
    }

    public void Pick()
    {
        if (picked != null)
        {
            // Listeners run before the flag is set, so the picker's Unpick of the other buttons
            // happens first.
            picked.Invoke();
        }
        animator.SetBool("pick", true);        
    }
    public void Unpick()
    {
        animator.SetBool("pick", false);
    }
}
