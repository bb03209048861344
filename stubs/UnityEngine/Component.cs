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

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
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

        public Component GetComponent(string type)
        {
            return owner.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return owner.GetComponents(type);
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

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return owner.GetComponentsInChildren(type, includeInactive);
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

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            owner.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            owner.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            owner.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            owner.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, parameter, options);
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

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }
    }
}
