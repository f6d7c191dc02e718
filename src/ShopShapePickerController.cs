/*
 * Coordinates the shop's shape buttons. Each child ShopShapeToPickController gets a listener that
 * reports its index. Picking a button moves the visual picker onto it, switches the skin pickers
 * to its shape and unpicks every other button.
 */
using UnityEngine;

public class ShopShapePickerController : MonoBehaviour
{
    ShopShapeToPickController[] shapesToPick;
    ShopVisualPickerController shopVisualPicker;
    ShopSkinPickersController shopSkinPickersController;

    void Awake()
    {
        // Children are gathered in Awake so Start can wire them up.
        shapesToPick = GetComponentsInChildren<ShopShapeToPickController>();
        shopVisualPicker = GetComponentInChildren<ShopVisualPickerController>();
        shopSkinPickersController = GetComponentInChildren<ShopSkinPickersController>();
    }

    void Start()
    {
        for (int i = 0; i < shapesToPick.Length; i++)
        {
            // Copies the loop variable so each closure keeps its own index instead of the shared
            // i.
            int localI = i;
            ShopShapeToPickController shopShapeToPickController = shapesToPick[i];
            shopShapeToPickController.AddListenerPicked(() =>
            {
                Pick(localI);
            });
        }
    }

    /// <summary>
    /// For index 2 of 4, buttons 0, 1 and 3 get Unpick. Button 2 is skipped because its own Pick
    /// sets its animator flag after the listeners run.
    /// </summary>
    void Pick(int index)
    {
        for (int i = 0; i < shapesToPick.Length; i++)
        {
            ShopShapeToPickController shopShapeToPickController = shapesToPick[i];
            if (i == index)
            {
                RectTransform rectTransform = shopShapeToPickController.GetComponent<RectTransform>();
                // The button's world position, read from its RectTransform, becomes the picker's
                // target.
                shopVisualPicker.MoveTo(rectTransform.position);
                shopSkinPickersController.Change(shopShapeToPickController.Type);
            } else
            {
                shopShapeToPickController.Unpick();
            }
        }
    }
}
