/*
 * Opens the shop's container after delayBeforeOpening seconds through a Timer, and closes it at
 * once on Exit.
 */
using UnityEngine;

public class ShopPanelController : MonoBehaviour
{
    [SerializeField]
    GameObject container;
    [SerializeField]
    float delayBeforeOpening;

    public void Open()
    {
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            container.SetActive(true);
        }, delayBeforeOpening);
    }

    public void Exit()
    {
        container.SetActive(false);
    }
}
