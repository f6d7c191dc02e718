/*
 * On a trigger hit with anything under a CoinController, collects the coin and sends a GET_COIN
 * tag carrying the coin's value.
 */
using UnibusEvent;
using UnityEngine;

public class ShapeCoinColliderController : MonoBehaviour
{
    private void OnTriggerEnter(Collider collider)
    {
        CoinController coinController = collider.transform.FindFirstComponentInParent<CoinController>();
        if (coinController != null)
        {
            coinController.Get();
            Unibus.Dispatch<int>(ShapeController.Identifier + ShapeController.Event.GET_COIN, coinController.GetValue());
        }
    }
}
