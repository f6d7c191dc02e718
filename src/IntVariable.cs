/*
 * An integer kept in an asset, so scenes and objects can share it.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Int Variable")]
public class IntVariable : ScriptableObject
{
    public int Value;
}
