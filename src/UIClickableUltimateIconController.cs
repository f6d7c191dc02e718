/*
 * Clickable ultimate button icon. It tracks the player's shape from the metamorph bus event and
 * shows the matching image from definitions. A click or the space key raises clickOnUltimate and
 * dispatches the DO_ULTIMATE tag on the bus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnibusEvent;

public class UIClickableUltimateIconController : MonoBehaviour
{
    [SerializeField]
    List<ShapeDefinition> definitions;
    [SerializeField]
    GameEvent clickOnUltimate;
    Shape currentShape;
    GameObject currentImage;

    public static string Identifier => "UIClickableUltimate";

    public enum Event
    {
        DO_ULTIMATE
    }

    void OnEnable()
    {
        UpdateCurrentImage();
    }

    void Start()
    {
        // The shape is only stored here; the image follows it on the next OnEnable.
        this.BindUntilDestroy<Shape>(PlayerController.Identifier + PlayerController.Event.METAMORPH, (Shape shape) =>
        {
            currentShape = shape;            
        });
        UpdateCurrentImage();
    }

    void UpdateCurrentImage()
    {
        // Hides the previous image first so that only one stays active.
        if (currentImage != null)
        {
            currentImage.SetActive(false);
        }
        currentImage = definitions.Find(definition => definition.shape == currentShape).prefab;
        currentImage.SetActive(true);
    }

    public void OnClick()
    {
        clickOnUltimate.Raise();
        Unibus.DispatchTag(Identifier + Event.DO_ULTIMATE);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            OnClick();
        }
    }
}
