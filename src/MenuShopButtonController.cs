/*
 * Button handler that raises the openShop game event to enter the shop.
 */
using UnityEngine;

public class MenuShopButtonController : MonoBehaviour
{
    [SerializeField]
    GameEvent openShop;

    public void Enter()
    {
        openShop.Raise();
    }
}
