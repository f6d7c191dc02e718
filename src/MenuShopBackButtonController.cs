/*
 * Button handler that raises the closeShop game event when the shop's back button is used.
 */
using UnityEngine;

public class MenuShopBackButtonController : MonoBehaviour
{
    [SerializeField]
    GameEvent closeShop;

    public void CloseShop()
    {
        closeShop.Raise();
    }
}
