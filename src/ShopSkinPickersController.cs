using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one skin picker per shape and shows only the one of the picked shape.
/// </summary>
public class ShopSkinPickersController : MonoBehaviour
{
    // Each prefab is the skin picker object of its shape in the scene.
    [SerializeField]
    List<ShapeDefinition> skinPickers;

    public void Change(Shape shape)
    {
        foreach (ShapeDefinition skinPicker in skinPickers)
        {
            skinPicker.prefab.SetActive(skinPicker.shape == shape);
        }
    }
}
