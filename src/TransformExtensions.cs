using UnityEngine;

public static class TransformExtensions
{
    /// <summary>
    /// The first T on this transform or, failing that, on the nearest parent that has one; null
    /// if there is none.
    /// </summary>
    public static T FindFirstComponentInParent<T>(this Transform transform) where T : Component
    {
        Transform current = transform;
        while (current != null)
        {
            T component = current.GetComponent<T>();
            if (component != null)
            {
                return component;
            }
            current = current.parent;
        }

        return null;
    }
}
