// Stand-in for the Unity engine: Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        /// <summary>Scripts get OnEnable/OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                EngineHost.OnEnabledChanged(this);
            }
        }
    }
}
