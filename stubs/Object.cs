// Stand-in for UnityEngine.Object of the Unity engine, which can't run here: a named engine
// object that compares equal to null once it is destroyed, as Unity's does.
namespace UnityEngine
{
    public class Object
    {
        [System.NonSerialized]
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject clones here; Unity also clones components with their GameObject.
            return (T)(Object)Host.Clone((GameObject)(Object)original);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject instance = Host.Clone(original);
            instance.transform.position = position;
            instance.transform.rotation = rotation;
            return instance;
        }

        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
