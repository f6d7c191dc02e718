/*
 * Lists skin models per shape and returns one skin, by explicit index or by the index currently
 * selected in the unlocked-skins variable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu(menuName = "Shapes/Model List Definition")]
public class ShapesModelListDefinitions : ScriptableObject
{
    [SerializeField]
    private List<ShapesModelListDefinition> definitions;
    
    [SerializeField]
    private UnlockedSkinsVariable unlockedSkins;
    
    // Skin index value of -1 gets selected shape
    public ShapeModelDefinition GetShapeModel(Shape shape, int index = -1)
    {
        // Find returns the first list whose type matches; when none matches, the method throws.
        ShapesModelListDefinition shapesModelListDefinition = this.definitions.Find(definition => definition.type == shape);
        
        if (shapesModelListDefinition == null)
        {
            throw new Exception("Could not find model of shape " + shape);
        }

        if (index == -1)
        {
            // An index of -1 from the variable means no selection and throws as well.
            index = unlockedSkins.GetSelectedIndex(shape);

            if (index == -1)
            {
                throw new Exception("Missing skin of shape " + shape);
            }
        }
        
        // An explicit index beyond the list makes the List indexer throw
        // ArgumentOutOfRangeException.
        return shapesModelListDefinition.shapeModelDefinitionList[index];
    }

    [Serializable]
    public class ShapesModelListDefinition
    {
        public List<ShapeModelDefinition> shapeModelDefinitionList;
        
        public Shape type;
    }
}
