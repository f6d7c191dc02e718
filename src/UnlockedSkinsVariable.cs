using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// For each shape, whether it is locked and which of its skins is selected.
/// </summary>
[CreateAssetMenu(menuName = "Variables/Unlocked Skins Variable")]
public class UnlockedSkinsVariable : ScriptableObject
{
    public List<UnlockedSkinsDefinition> definitions;

    [Serializable]
    public class UnlockedSkinsDefinition
    {
        public Shape shape;
        public bool locked;
        // -1 when no skin is selected.
        public int selectedIndex;
    }

    public bool IsLocked(Shape shape)
    {
        return definitions.Find(definition => definition.shape == shape).locked;
    }

    public int GetSelectedIndex(Shape shape)
    {
        return definitions.Find(definition => definition.shape == shape).selectedIndex;
    }
}
