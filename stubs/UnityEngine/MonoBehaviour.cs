// Stand-in for the Unity engine: MonoBehaviour, the base of game scripts (messages, coroutines, Invoke).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Lifecycle state kept by EngineHost.
        internal bool awakeCalled;
        internal bool startCalled;
        internal bool isEnabledNotified;

        public bool useGUILayout { get; set; } = true;

        // ---- Coroutines ----

        /// <summary>Runs the routine now up to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutineInternal(routine, null);
        }

        private Coroutine StartCoroutineInternal(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null");
                return null;
            }
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine, methodName);
            EngineHost.AddCoroutine(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopCoroutines(this, coroutine => coroutine.Routine == routine);
        }

        public void StopAllCoroutines()
        {
            EngineHost.StopCoroutines(this, coroutine => true);
        }

        // ---- Invoke ----

        /// <summary>Calls the named method (by reflection) after the delay in game seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvokes(this, methodName);
        }

        public bool IsInvoking()
        {
            return EngineHost.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineHost.IsInvoking(this, methodName);
        }
    }
}
