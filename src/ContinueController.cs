using UnibusEvent;
using UnityEngine;

public class ContinueController : MonoBehaviour
{
    public static string Identifier => "Continue";

    public enum Event
    {
        CONTINUE
    }

    /// <summary>
    /// Called by the continue button.
    /// </summary>
    public void Continue()
    {
        Unibus.DispatchTag(Identifier + Event.CONTINUE);
    }
}
