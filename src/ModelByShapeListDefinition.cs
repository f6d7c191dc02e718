/*
 * Inspector-created asset holding a list that pairs a Shape value with one ShapeModelDefinition,
 * each entry serialized as a nested object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu(menuName = "Shapes/Model By Shape Definition")]
public class ModelByShapeListDefinition : ScriptableObject
{
    public List<ModelByShapeDefinition> definitions;
    
    [Serializable]
    public class ModelByShapeDefinition
    {
        public ShapeModelDefinition shapeModelDefinitionList;
        
        public Shape type;
    }
}
