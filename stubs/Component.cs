// Stand-in for UnityEngine.Component of the Unity engine, which can't run here.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        /// <summary>
        /// A destroyed component still gives its object here, where Unity throws a
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public bool CompareTag(string value)
        {
            return owner.CompareTag(value);
        }
    }
}
