// Stand-in for Unity's engine: Transform, position, scale and Euler angles in a parent hierarchy (rotation turns nothing here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPositionValue;
        Vector3 localScaleValue = Vector3.one;
        // Kept as given; read back in 0..360 as Unity does.
        Vector3 localEulerValue;
        [NonSerialized] Transform parentValue;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An out-of-range index throws the list's ArgumentOutOfRangeException here; Unity
            // throws its own UnityException.
            return children[index];
        }

        // World position = parent's position + parent's lossy scale times the local position.
        public Vector3 position
        {
            get
            {
                if ((object)parentValue == null)
                    return localPositionValue;
                return parentValue.position + Vector3.Scale(parentValue.lossyScale, localPositionValue);
            }
            set
            {
                localPositionValue = (object)parentValue == null ? value : Divide(value - parentValue.position, parentValue.lossyScale);
            }
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 lossyScale
        {
            get { return (object)parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        // World Euler angles are the parent's plus the local ones.
        public Vector3 eulerAngles
        {
            get { return Normalized(WorldEuler()); }
            set { localEulerValue = (object)parentValue == null ? value : value - parentValue.WorldEuler(); }
        }

        public Vector3 localEulerAngles
        {
            get { return Normalized(localEulerValue); }
            set { localEulerValue = value; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerValue); }
            set { localEulerValue = value.eulerAngles; }
        }

        // worldPositionStays keeps the world position, lossy scale and angles; the object's active state follows its new parent.
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (ReferenceEquals(parent, parentValue))
                return;
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            Vector3 worldEuler = WorldEuler();
            bool wasActive = gameObject.activeInHierarchy;
            Link(parent);
            if (worldPositionStays)
            {
                position = worldPosition;
                localScaleValue = (object)parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
                localEulerValue = (object)parent == null ? worldEuler : worldEuler - parent.WorldEuler();
            }
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive)
                Runtime.Activate(gameObject);
            else if (wasActive && !isActive)
                Runtime.Deactivate(gameObject);
        }

        // Changes the parent link only: no callbacks, local values kept.
        internal void Link(Transform parent)
        {
            if ((object)parentValue != null)
                parentValue.children.Remove(this);
            parentValue = parent;
            if ((object)parent != null)
                parent.children.Add(this);
        }

        internal Vector3 WorldEuler()
        {
            return (object)parentValue == null ? localEulerValue : parentValue.WorldEuler() + localEulerValue;
        }

        // For a root clone placed where its original is in the world.
        internal void SetWorld(Vector3 worldPosition, Vector3 worldEuler)
        {
            localPositionValue = worldPosition;
            localEulerValue = worldEuler;
        }

        static Vector3 Divide(Vector3 value, Vector3 by)
        {
            return new Vector3(by.x != 0f ? value.x / by.x : 0f, by.y != 0f ? value.y / by.y : 0f, by.z != 0f ? value.z / by.z : 0f);
        }

        static Vector3 Normalized(Vector3 angles)
        {
            // Each axis is wrapped on its own, so (100, 0, 0) reads back unchanged; Unity rebuilds
            // angles from a quaternion and gives (80, 180, 180).
            return new Vector3(Mathf.Repeat(angles.x, 360f), Mathf.Repeat(angles.y, 360f), Mathf.Repeat(angles.z, 360f));
        }
    }
}
