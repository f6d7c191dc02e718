/*
 * Swaps the visible model under this object: Shift instances a prefab as a child at this position,
 * destroys the previous model, takes the new model's Animator, then tells shifted listeners, which
 * re-read Animator.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class ShapeModel
{
    public ShapeModelDefinition definition;

    public Shape type;
}

public class ShapeShifterController : MonoBehaviour
{
    public GameObject model;

    private Animator animator;

    private UnityEvent shifted;

    public Animator Animator
    {
        get
        {
            return this.animator;
        }
    }

    public void AddListenerShifted(UnityAction callback)
    {
        if (this.shifted == null)
        {
            this.shifted = new UnityEvent();
        }
        this.shifted.AddListener(callback);
    }

    private void InvokeShifted()
    {
        if (this.shifted != null)
        {
            this.shifted.Invoke();
        }
    }

    private void Start()
    {
        // Until the first Shift this is the Animator on this object itself, if it has one.
        this.animator = GetComponent<Animator>();
    }

    public void Shift(GameObject modelPrefab)
    {
        GameObject instance = Instantiate(modelPrefab);
        instance.transform.SetParent(transform);
        // World position is set to this object's, whatever the prefab's own position.
        instance.transform.position = transform.position;
        if (this.model != null)
        {
            Destroy(this.model);
        }
        this.model = instance;
        this.animator = instance.GetComponent<Animator>();

        this.InvokeShifted();
    }
}
