/*
 * Shows the ultimate icon for the player's current shape, starting with the cube. On each
 * metamorph event the current icon is told to disappear. A one-off listener on its disappeared
 * event then switches currentUltimateIconController to the new shape's icon and makes it appear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnibusEvent;

public class UIUltimateIconContainerController : MonoBehaviour
{
    Shape currentShape;
    public List<UltimateIconDefinition> ultimateIconDefinitions;
    UIUltimateIconController currentUltimateIconController;

    [System.Serializable]
    public class UltimateIconDefinition
    {
        public Shape shape;
        public UIUltimateIconController ultimateIconController;
    }

    void Start()
    {
        this.BindUntilDestroy<Shape>(PlayerController.Identifier + PlayerController.Event.METAMORPH, (Shape shape) =>
        {
            UpdateShape(shape);            
        });
        currentShape = Shape.CUBE;
        // Find returns the first definition for the shape, so any later duplicates are ignored.
        currentUltimateIconController = ultimateIconDefinitions.Find(definition => definition.shape == currentShape).ultimateIconController;
        currentUltimateIconController.Appear();
    }

    void UpdateShape(Shape shape)
    {
        // The swap waits until the old icon has fully disappeared, then shows the new shape's
        // icon. A swap still waiting is replaced, so only the latest shape's icon shows.
        currentUltimateIconController.ClearListenersDisappeared();
        currentUltimateIconController.AddListenerDisappeared(() =>
        {
            // Removes this listener before switching, so later disappearances of the old icon do
            // not fire it again.
            currentUltimateIconController.ClearListenersDisappeared();
            currentShape = shape;
            currentUltimateIconController = ultimateIconDefinitions.Find(definition => definition.shape == shape).ultimateIconController;
            currentUltimateIconController.Appear();
        });
        currentUltimateIconController.Disappear();
    }
}
