/*
 * Raises openPause when pressed and whenever the application loses focus, so leaving the app
 * pauses the game.
 */
using UnityEngine;

public class PauseButtonController : MonoBehaviour
{
    [SerializeField]
    GameEvent openPause;

    public void Pause()
    {
        openPause.Raise();
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus)
        {
            Pause();
        }
    }
}
