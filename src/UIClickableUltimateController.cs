/*
 * Shows the ultimate button's container at once, and hides it only after half a second through a
 * Timer.
 */
using UnityEngine;

public class UIClickableUltimateController : MonoBehaviour
{
    [SerializeField]
    GameObject container;

    public void Display(bool display)
    {
        if (display)
        {
            container.SetActive(true);
        }
        else
        {
            Timer timer = gameObject.AddComponent<Timer>();
            timer.Init(() =>
            {
                container.SetActive(false);
            }, 0.5f);            
        }
    }
}
