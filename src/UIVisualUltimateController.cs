/*
 * Displays a banner describing the active ultimate. When an ultimate starts, the text is set from
 * the description matching the shape and the appear flag is set on the Animator; when it ends, the
 * flag is cleared. Both bindings last until disable.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnibusEvent;

public class UIVisualUltimateController : MonoBehaviour
{
    [SerializeField]
    List<VisualUltimateDescription> descriptions;
    [SerializeField]
    TextMeshProUGUI text;

    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
        this.BindUntilDisable<Shape>(ShapeController.Identifier + ShapeController.Event.DO_ULTIMATE, (Shape shape) =>
        {
            ChangeText(shape);
            animator.SetBool("appear", true);
        });
        this.BindUntilDisable<ShapeEndUltimateEvent>(ShapeController.Identifier + ShapeController.Event.END_ULTIMATE, (ShapeEndUltimateEvent shapeEndUltimateEvent) =>
        {
            animator.SetBool("appear", false);
        });
    }

    void ChangeText(Shape shape)
    {
        // Uses the first description whose Type equals the shape.
        text.text = descriptions.Find(description => description.Type == shape).Description;
    }

    [System.Serializable]
    public class VisualUltimateDescription
    {
        [SerializeField]
        Shape type;
        [SerializeField]
        string description;

        public Shape Type => type;
        public string Description => description;
    }
}
