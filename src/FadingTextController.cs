using UnityEngine;

public class FadingTextController : MonoBehaviour
{
    /// <summary>
    /// Called once the fade animation has ended; the text is no longer needed.
    /// </summary>
    public void AnimationFadeOver()
    {
        Destroy(gameObject);
    }
}
