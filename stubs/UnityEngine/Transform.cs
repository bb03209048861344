// Stand-in for the Unity engine: Transform, position, rotation and scale in a parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's local position, rotation and scale and works out world values by walking
    /// up the parent chain on every read, with nothing cached. SetParent saves the world values,
    /// relinks through SetParentRaw and then restores them. If the object's activeInHierarchy
    /// changed, it then asks EngineHost to spread the activation change. Unlike Unity, which keeps
    /// the full matrix, the scale restored after reparenting is divided axis by axis, and a zero
    /// parent axis gives 0.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> ChildList = new List<Transform>();

        private Vector3 localPositionValue = Vector3.zero;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        // ---- Hierarchy ----

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            for (Transform ancestor = newParent; ancestor != null; ancestor = ancestor.parentTransform)
            {
                if (ancestor == this)
                {
                    Debug.LogError("Cannot make a transform a child of itself or of its children");
                    return;
                }
            }

            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;

            SetParentRaw(newParent);

            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent != null ? newParent.lossyScale : Vector3.one;
                localScaleValue = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }

            if (wasActive != gameObject.activeInHierarchy)
            {
                EngineHost.PropagateActivation(gameObject, !wasActive);
            }
        }

        // Links without touching the local values or the activation.
        internal void SetParentRaw(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.ChildList.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.ChildList.Add(this);
            }
        }

        public Transform root
        {
            get
            {
                Transform current = this;
                while (current.parentTransform != null)
                {
                    current = current.parentTransform;
                }
                return current;
            }
        }

        /// <summary>A descendant by name or by path "a/b/c".</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.ChildList)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        /// <summary>Walks a copy of the children, so the loop may reparent or destroy them.</summary>
        public IEnumerator GetEnumerator()
        {
            return ChildList.ToArray().GetEnumerator();
        }

        // ---- Local values ----

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        // ---- World values ----

        public Vector3 position
        {
            get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
            set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
            set { localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>The product of the scales up the chain (rotations are not taken into account).</summary>
        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPositionValue, localRotationValue, localScaleValue);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }

        // ---- Conversions ----

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localRotationValue * Vector3.Scale(localScaleValue, point) + localPositionValue;
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
            return new Vector3(Divide(unrotated.x, localScaleValue.x), Divide(unrotated.y, localScaleValue.y), Divide(unrotated.z, localScaleValue.z));
        }

        // ---- Movement ----

        /// <summary>Rotates around an axis of the object's own space.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        private void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }

        private static float Divide(float value, float by)
        {
            return by == 0f ? 0f : value / by;
        }
    }
}
