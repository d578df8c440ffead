// Stand-in for Unity's engine: Instantiate's copy of a GameObject hierarchy with its components and their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate copies a GameObject tree in two passes: CloneTree builds every object and
    /// component and maps each original to its copy, then CopyFields fills the copies so that
    /// references into the tree point at the clone. Unlike Unity, which copies only serialized
    /// fields, it copies every instance field, including private ones and the game's own
    /// [NonSerialized] ones. It keeps unserialized references such as dictionaries shared with the
    /// original. Two fields that share one [Serializable] instance still share one copy, where
    /// Unity gives each field its own.
    /// </summary>
    internal sealed class Cloner
    {
        // Original object, component, [Serializable] instance, list or array -> its copy.
        readonly Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        readonly List<KeyValuePair<Component, Component>> components = new List<KeyValuePair<Component, Component>>();

        internal static Object Instantiate(Object original)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
                source = ((Component)original).gameObject;
            if ((object)source == null)
                return original.CloneAsset();

            Cloner cloner = new Cloner();
            GameObject root = cloner.CloneTree(source);
            foreach (KeyValuePair<Component, Component> pair in cloner.components)
                cloner.CopyFields(pair.Key, pair.Value);
            root.name = source.name + "(Clone)";
            root.transform.SetWorld(source.transform.position, source.transform.WorldEuler());
            if (root.activeInHierarchy)
                Runtime.Activate(root);
            return (Object)cloner.copies[original];
        }

        // The objects and components, not yet awake; the clone keeps each object's activeSelf, tag and layer.
        GameObject CloneTree(GameObject source)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.isActiveSelf = source.isActiveSelf;
            copies[source] = go;
            copies[source.transform] = go.transform;
            components.Add(new KeyValuePair<Component, Component>(source.transform, go.transform));
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                Runtime.Attach(go, copy);
                copies[component] = copy;
                components.Add(new KeyValuePair<Component, Component>(component, copy));
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject).transform.Link(go.transform);
            return go;
        }

        // Every instance field below the engine's base classes, except events and the engine's own [NonSerialized] state.
        void CopyFields(Component source, Component copy)
        {
            for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        continue;
                    if (type.Namespace == "UnityEngine" && field.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    field.SetValue(copy, CopyValue(field.GetValue(source)));
                }
        }

        // Objects of the original hierarchy become the clone's; [Serializable] instances, lists and arrays are copied; the rest is kept.
        object CopyValue(object value)
        {
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            object copy;
            if (copies.TryGetValue(value, out copy))
                return copy;
            if (value is Object || value is Delegate)
                return value;
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array array = (Array)value;
                Array arrayCopy = (Array)array.Clone();
                copies[value] = arrayCopy;
                Type element = type.GetElementType();
                if (!element.IsValueType && element != typeof(string) && array.Length > 0)
                    CopyElements(array, arrayCopy, 0, new int[array.Rank]);
                return arrayCopy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                copies[value] = list;
                foreach (object item in (IList)value)
                    list.Add(CopyValue(item));
                return list;
            }
            if (IsSerializableClass(type))
            {
                copy = RuntimeHelpers.GetUninitializedObject(type);
                copies[value] = copy;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, typeof(Delegate).IsAssignableFrom(field.FieldType) ? null : CopyValue(field.GetValue(value)));
                return copy;
            }
            return value;
        }

        void CopyElements(Array source, Array copy, int dimension, int[] index)
        {
            for (index[dimension] = source.GetLowerBound(dimension); index[dimension] <= source.GetUpperBound(dimension); index[dimension]++)
            {
                if (dimension == source.Rank - 1)
                    copy.SetValue(CopyValue(source.GetValue(index)), index);
                else
                    CopyElements(source, copy, dimension + 1, index);
            }
        }

        // As Unity's serializer does for a new script: serialized fields (public or [SerializeField]) left null
        // get an empty string, list or array, or a new [Serializable] instance, filled likewise (7 levels deep).
        internal static void FillSerialized(object target, int depth)
        {
            if (depth > 7)
                return;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                        continue;
                    Type type = field.FieldType;
                    object value = field.GetValue(target);
                    if (value == null)
                    {
                        if (type == typeof(string))
                            value = string.Empty;
                        else if (type.IsArray && type.GetArrayRank() == 1)
                            value = Array.CreateInstance(type.GetElementType(), 0);
                        else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                            value = Activator.CreateInstance(type);
                        else if (IsSerializableClass(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                            value = Activator.CreateInstance(type);
                        else
                            continue;
                        field.SetValue(target, value);
                    }
                    if (IsSerializableClass(type))
                        FillSerialized(value, depth + 1);
                }
        }

        // The game's own [Serializable] classes (not the framework's collections and the like).
        static bool IsSerializableClass(Type type)
        {
            if (!type.IsDefined(typeof(SerializableAttribute), false))
                return false;
            string ns = type.Namespace ?? "";
            return !(ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft."));
        }
    }
}
