// Stand-in for Unity's engine: Object, the base of everything in a scene, with Unity's null rules, Destroy, Instantiate and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastInstanceID;

        int instanceID = ++lastInstanceID;
        string objectName = "";
        internal bool destroyed;

        // A component's name is its GameObject's name, as in Unity.
        public string name
        {
            get
            {
                Component component = this as Component;
                return (object)component != null && (object)component.gameObject != null ? component.gameObject.name : objectName;
            }
            set
            {
                Component component = this as Component;
                if ((object)component != null && (object)component.gameObject != null)
                    component.gameObject.name = value;
                else
                    objectName = value;
            }
        }

        public override string ToString()
        {
            return destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if (otherObject == null && other != null && !(other is Object))
                return false;
            return CompareBaseObjects(this, otherObject);
        }

        public override int GetHashCode()
        {
            return instanceID;
        }

        // A destroyed object equals null, as in Unity.
        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null;
            bool rhsNull = (object)rhs == null;
            if (lhsNull && rhsNull)
                return true;
            if (rhsNull)
                return lhs.destroyed;
            if (lhsNull)
                return rhs.destroyed;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public static implicit operator bool(Object exists)
        {
            return !CompareBaseObjects(exists, null);
        }

        // Removed at the end of this frame.
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        // Removed once t seconds of game (scaled) time have passed.
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
                Runtime.DestroyLater(obj, t);
        }

        // Scenes unload nothing here, so there is nothing to keep.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original);
        }

        // A copy of an object that is not part of a scene (a material, a clip...).
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceID = ++lastInstanceID;
            copy.objectName = objectName + "(Clone)";
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        // Objects and components of live objects, in creation order; inactive ones only when asked.
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Runtime.Objects)
                if (go is T && !go.destroyed && (includeInactive || go.activeInHierarchy))
                    found.Add((T)(Object)go);
            foreach (Component component in Runtime.Components)
                if (component is T && !component.destroyed && (includeInactive || component.gameObject.activeInHierarchy))
                    found.Add((T)(Object)component);
            return found.ToArray();
        }
    }
}
