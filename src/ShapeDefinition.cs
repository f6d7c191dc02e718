using System;
using UnityEngine;

/// <summary>
/// Pairs a shape with a GameObject: a prefab to instantiate or an object in the scene.
/// </summary>
[Serializable]
public class ShapeDefinition
{
    public Shape shape;
    public GameObject prefab;
}
