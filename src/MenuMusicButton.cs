/*
 * Music toggle button whose Animator play flag mirrors the shared musicPreferences value;
 * inverting flips both and raises changeMusic so listeners can react.
 */
using UnityEngine;

public class MenuMusicButton : MonoBehaviour
{
    [SerializeField]
    GameEvent changeMusic;
    [SerializeField]
    BoolVariable musicPreferences;

    Animator animator;

    /// <summary>
    /// Fetched lazily so OnEnable, which runs before Start, can already use the animator.
    /// </summary>
    Animator CurrentAnimator
    {
        get
        {
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }

    void OnEnable()
    {
        CurrentAnimator.SetBool("play", musicPreferences.Value);
    }

    public void InvertValue()
    {
        // The flag is set from the negated old value, so it matches what the next line stores
        // before the event is raised.
        CurrentAnimator.SetBool("play", !musicPreferences.Value);  
        musicPreferences.Value = !musicPreferences.Value;
        changeMusic.Raise();
    }
}
