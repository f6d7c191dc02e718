// Stand-in for UnityEngine.Transform of the Unity engine, which can't run here: a position is its
// parent's plus its local one (rotation and scale leave it alone).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        // The child of that name, active or not, or null.
        public Transform Find(string name)
        {
            return children.Find(child => child.name == name);
        }

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            Host.Refresh(gameObject);
        }
    }
}
