// Stand-in for the Unity engine: Component, anything attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        internal void AttachTo(GameObject gameObject)
        {
            owner = gameObject;
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner != null ? owner.transform : null; }
        }

        internal override string GetObjectName()
        {
            return owner != null ? owner.name : "";
        }

        internal override void SetObjectName(string value)
        {
            if (owner != null)
            {
                owner.name = value;
            }
        }

        /// <summary>Called each frame for engine components on active objects (movement, playback).</summary>
        internal virtual void OnEngineUpdate(float deltaTime)
        {
        }

        public bool CompareTag(string tagToCompare)
        {
            // The tag is compared as a plain string, so a tag that was never defined just gives
            // false here. Unity instead throws for a tag that isn't defined in the project.
            return owner.tag == tagToCompare;
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public Component GetComponentInChildren(Type type)
        {
            return owner.GetComponentInChildren(type);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }

        public Component GetComponentInParent(Type type)
        {
            return owner.GetComponentInParent(type);
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        // ---- Shortcuts of Unity 4 to sibling components ----

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }
    }
}
