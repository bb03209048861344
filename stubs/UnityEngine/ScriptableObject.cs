// Stand-in for the Unity engine: ScriptableObject, a data object that is not on a GameObject.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        /// <summary>Creates the object and calls its Awake and OnEnable.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)EngineHost.CreateUninitialized(type);
            EngineHost.RunConstructor(instance);
            EngineHost.RegisterScriptableObject(instance);
            return instance;
        }
    }
}
