// Stand-in for UnityEngine.GameObject of the Unity engine, which can't run here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        [NonSerialized]
        internal bool prefab;

        /// <summary>
        /// Any string is taken here; Unity throws when a tag that is not defined is set.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            bool rect = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0;
            transform = (Transform)Host.Attach(this, rect ? typeof(RectTransform) : typeof(Transform));
            Host.Register(this);
            foreach (Type type in componentTypes)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        // The first live active object of that name, or null.
        public static GameObject Find(string name)
        {
            // Only a whole name matches here; Unity's Find also reads a name with slashes as a
            // path through parents.
            return Host.Find(name);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = Host.Attach(this, type);
            Host.Refresh(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components)
            {
                if (component is T match && !component.destroyed)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        /// <summary>
        /// A method that no component has is skipped silently here; by default Unity logs an error
        /// when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !component.destroyed)
                {
                    Host.Call(behaviour, methodName, value);
                }
            }
        }
    }
}
