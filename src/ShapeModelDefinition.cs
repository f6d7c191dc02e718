/*
 * Asset for one skin model: display name, prefab and price.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Shapes/Model Definition")]
public class ShapeModelDefinition : ScriptableObject
{
    public string modelName;
    public GameObject prefab;
    public int price;
}
