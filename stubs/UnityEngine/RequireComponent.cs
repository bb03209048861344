// Stand-in for the Unity engine: AddComponent also adds these components when missing.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type RequiredType;

        public RequireComponent(Type requiredComponent)
        {
            RequiredType = requiredComponent;
        }
    }
}
