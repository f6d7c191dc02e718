/*
 * Passes an animation event's fade-over call on to the FadingTextController that
 * FindFirstComponentInParent returns for this transform.
 */
using UnityEngine;

public class FadingTextAnimationReceiver : MonoBehaviour
{
    FadingTextController fadingTextController;

    void Start()
    {
        fadingTextController = transform.FindFirstComponentInParent<FadingTextController>();
    }

    public void AnimationFadeOver()
    {
        fadingTextController.AnimationFadeOver();
    }
}
