// Stand-in for the Unity engine: GameObject, a node of the scene that holds components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private string objectTag = "Untagged";
        private readonly Transform ownTransform;

        internal readonly List<Component> ComponentList = new List<Component>();
        internal bool activeSelfValue = true;

        // An asset (a loaded prefab or a copy being built) is not part of the scene: no messages, not found.
        internal bool isAsset;
        internal bool keepOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
            isAsset = false;
            EngineHost.RegisterGameObject(this);
        }

        // Builds an object outside the scene (assets and copies under construction).
        internal GameObject(string name, bool outsideScene)
        {
            this.name = name;
            isAsset = outsideScene;
            ownTransform = new Transform();
            ownTransform.AttachTo(this);
            ComponentList.Add(ownTransform);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return objectTag; }
            // Any string is accepted as a tag here, and null becomes "Untagged"; Unity instead
            // throws when the tag is not defined in the project.
            set { objectTag = value ?? "Untagged"; }
        }

        /// <summary>
        /// Any int is stored as the layer here; Unity rejects a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return !isAsset && !isDestroyed && ActiveInOwnHierarchy; }
        }

        // Active along the parent chain, whether or not the object is in the scene.
        internal bool ActiveInOwnHierarchy
        {
            get
            {
                Transform parent = ownTransform.parent;
                return activeSelfValue && (parent == null || parent.gameObject.ActiveInOwnHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (wasActive != activeInHierarchy)
            {
                EngineHost.PropagateActivation(this, !wasActive);
            }
        }

        // ---- Components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return EngineHost.AddComponent(this, componentType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in ComponentList)
            {
                if (type.IsInstanceOfType(component) && !component.isDestroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        public Component GetComponentInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            CollectComponents(type, found, true, false);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectComponents(typeof(T), found, true, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform current = ownTransform; current != null; current = current.parent)
            {
                if (current.gameObject.ActiveInOwnHierarchy)
                {
                    Component found = current.gameObject.GetComponent(type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        // Depth first, this object first. Inactive objects are skipped (with their children) unless asked.
        private void CollectComponents<T>(Type type, List<T> found, bool recursive, bool includeInactive)
        {
            if (!includeInactive && !ActiveInOwnHierarchy)
            {
                return;
            }
            foreach (Component component in ComponentList)
            {
                if (type.IsInstanceOfType(component) && !component.isDestroyed)
                {
                    found.Add((T)(object)component);
                }
            }
            if (recursive)
            {
                foreach (Transform child in ownTransform.ChildList.ToArray())
                {
                    child.gameObject.CollectComponents(type, found, true, includeInactive);
                }
            }
        }

        // ---- Messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        /// <summary>Calls the named method on every script of this object, by reflection.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // Unlike Unity, which sends no messages to an inactive object, this loop never checks
            // whether the object is active, so scripts on an inactive object still receive the
            // message.
            foreach (Component component in ComponentList.ToArray())
            {
                if (component is MonoBehaviour && !component.isDestroyed)
                {
                    received |= EngineHost.CallMessage(component, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- Finding ----

        /// <summary>An active scene object by name, or by path ("a/b") from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            string trimmed = name.TrimStart('/');
            if (trimmed.Contains("/"))
            {
                int slash = trimmed.IndexOf('/');
                string rootName = trimmed.Substring(0, slash);
                foreach (GameObject root in EngineHost.SceneObjects())
                {
                    if (root.transform.parent == null && root.name == rootName && root.activeInHierarchy)
                    {
                        Transform found = root.transform.Find(trimmed.Substring(slash + 1));
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject candidate in EngineHost.SceneObjects())
            {
                if (candidate.name == trimmed && candidate.activeInHierarchy)
                {
                    return candidate;
                }
            }
            return null;
        }

        internal override void OnEngineDestroy()
        {
            base.OnEngineDestroy();
            foreach (Component component in ComponentList)
            {
                component.isDestroyed = true;
            }
        }
    }
}
