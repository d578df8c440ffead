// Stand-in for Unity's engine: GameObject, the scene object that holds a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isActiveSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            Runtime.Objects.Add(this);
            transform = new Transform();
            Runtime.Attach(this, transform);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is kept here, where Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return isActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return isActiveSelf && ((object)parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        // Becoming active: Awake (first time) and OnEnable down the subtree; inactive: OnDisable, coroutines and invokes stop.
        public void SetActive(bool value)
        {
            if (isActiveSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            isActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
                Runtime.Activate(this);
            else if (wasActive && !isActive)
                Runtime.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Required components ([RequireComponent]) come first; on an active object Awake and OnEnable run at once.
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (require.m_Type0 != null && (object)GetComponent(require.m_Type0) == null)
                    AddComponent(require.m_Type0);
            Component component = (Component)Activator.CreateInstance(componentType, true);
            if (component is MonoBehaviour)
                Cloner.FillSerialized(component, 0);
            Runtime.Attach(this, component);
            if (activeInHierarchy)
                Runtime.ActivateComponent(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T)
                    return (T)(object)component;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
                if (type.IsInstanceOfType(component))
                    return component;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
                if (component is T)
                    found.Add((T)(object)component);
            return found.ToArray();
        }

        // Depth first, this object first; only active objects unless includeInactive.
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component component in go.components)
                if (component is T)
                    found.Add((T)(object)component);
            foreach (Transform child in go.transform.children)
                CollectInChildren(child.gameObject, includeInactive, found);
        }

        // Calls the method on every MonoBehaviour of this object; with no value given only a parameterless method answers.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored in both overloads, where Unity treats
            // RequireReceiver and DontRequireReceiver differently.
            Runtime.SendMessage(this, methodName, true, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Runtime.SendMessage(this, methodName, false, null);
        }

        /// <summary>
        /// A tag that no object carries gives null here even when the tag is not defined, where
        /// Unity throws for an undefined tag; the tag setter likewise takes any string, where Unity
        /// rejects undefined tags.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Runtime.Objects)
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }
    }
}
