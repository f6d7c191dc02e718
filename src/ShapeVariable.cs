/*
 * A Shape kept in an asset; its default value is CUBE.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Shape Variable")]
public class ShapeVariable : ScriptableObject
{
    public Shape Value;
}
