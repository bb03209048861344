// Stand-in for the Unity engine: the player loop, driven by the host program (example/ and tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string MethodName;
            public double DueTime;
            public float RepeatRate;
            public bool Cancelled;
        }

        private sealed class DelayedDestroy
        {
            public Object Target;
            public double DueTime;
        }

        private const double TimeEpsilon = 0.000001;

        private static readonly List<GameObject> sceneObjects = new List<GameObject>();
        private static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly List<DelayedDestroy> delayedDestroys = new List<DelayedDestroy>();
        private static readonly List<Task> requests = new List<Task>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<string> sceneOrder = new List<string>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        private static readonly List<(string Name, bool Additive)> pendingScenes = new List<(string Name, bool Additive)>();

        private static bool inStep;

        /// <summary>What Application.platform answers (Android unless the host sets it).</summary>
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        /// <summary>What Application.internetReachability answers (a local network unless the host sets it).</summary>
        public static NetworkReachability InternetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>An extra folder searched for "&lt;path&gt;.json" by Resources.Load (besides ./Resources and its parents' Resources).</summary>
        public static string ResourcesFolder { get; set; }

        /// <summary>Overrides Application.persistentDataPath (default: ./persistent).</summary>
        public static string PersistentDataPath { get; set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Exceptions thrown by scripts (messages, coroutines, Invoke); logged and swallowed as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static string LoadedSceneName { get; private set; } = "";

        // ================= Host API =================

        /// <summary>Application.LoadLevel(name) runs this after destroying what isn't kept; LoadLevelAdditive(name) just runs it.</summary>
        public static void RegisterScene(string name, Action create)
        {
            if (!scenes.ContainsKey(name))
            {
                sceneOrder.Add(name);
            }
            scenes[name] = create;
        }

        /// <summary>One frame: time advances, Start, Update, Invoke timers, coroutines, LateUpdate, OnGUI, then destroys and a requested level load.</summary>
        public static void Step(float deltaTime)
        {
            if (inStep)
            {
                throw new InvalidOperationException("EngineHost.Step called from inside a frame");
            }
            inStep = true;
            try
            {
                Time.Advance(deltaTime);

                List<MonoBehaviour> scripts = ActiveScripts();
                foreach (MonoBehaviour script in scripts)
                {
                    if (!script.startCalled && IsRunnable(script))
                    {
                        script.startCalled = true;
                        CallLifecycle(script, "Start");
                    }
                }
                // Step never calls FixedUpdate, so code placed there never runs in this stub,
                // unlike Unity, which calls it on its fixed timestep.
                foreach (MonoBehaviour script in scripts)
                {
                    if (script.startCalled && IsRunnable(script))
                    {
                        CallNoArguments(script, "Update");
                    }
                }
                UpdateEngineComponents();
                RunInvokes();
                RunCoroutines();
                scripts = ActiveScripts();
                foreach (MonoBehaviour script in scripts)
                {
                    if (script.startCalled && IsRunnable(script))
                    {
                        CallNoArguments(script, "LateUpdate");
                    }
                }
                foreach (MonoBehaviour script in scripts)
                {
                    if (script.startCalled && IsRunnable(script))
                    {
                        // OnGUI runs once a frame here, while Unity calls it at least twice a
                        // frame (a layout pass and a repaint) and again for each input event.
                        CallNoArguments(script, "OnGUI");
                    }
                }
                ProcessDestroys();
                while (pendingScenes.Count > 0)
                {
                    (string name, bool additive) = pendingScenes[0];
                    pendingScenes.RemoveAt(0);
                    LoadScene(name, additive);
                }
            }
            finally
            {
                inStep = false;
            }
        }

        /// <summary>Steps frames until the condition holds (true) or maxFrames have run (false). While HTTP
        /// requests are pending a frame also waits (up to deltaTime of real time) so game timeouts don't outrun them.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames, float deltaTime = 1f / 30f)
        {
            for (int frame = 0; frame < maxFrames; frame++)
            {
                if (condition())
                {
                    return true;
                }
                WaitForRequests(deltaTime);
                Step(deltaTime);
            }
            return condition();
        }

        /// <summary>Sends OnApplicationPause(paused) to the active scripts.</summary>
        public static void SetApplicationPaused(bool paused)
        {
            foreach (MonoBehaviour script in ActiveScripts())
            {
                if (script.awakeCalled && !script.isDestroyed)
                {
                    CallMethod(script, "OnApplicationPause", 1, paused);
                }
            }
        }

        /// <summary>Destroys every object (OnDisable/OnDestroy run), forgets scenes, time, coroutines, timers,
        /// loaded resources and cached PlayerPrefs. Keeps ResourcesFolder and PersistentDataPath; Platform goes back to Android.</summary>
        public static void Reset()
        {
            bool wasInStep = inStep;
            inStep = true;
            try
            {
                foreach (GameObject root in RootObjects())
                {
                    DestroyNow(root);
                }
                foreach (ScriptableObject scriptable in scriptableObjects.ToArray())
                {
                    DestroyNow(scriptable);
                }
            }
            finally
            {
                inStep = wasInStep;
            }
            sceneObjects.Clear();
            scriptableObjects.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            delayedDestroys.Clear();
            requests.Clear();
            scenes.Clear();
            sceneOrder.Clear();
            pendingScenes.Clear();
            LoadedSceneName = "";
            Platform = RuntimePlatform.Android;
            InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            QuitRequested = false;
            Exceptions.Clear();
            Time.Reset();
            Resources.ClearCache();
            PlayerPrefs.Unload();
        }

        // ================= Scenes =================

        internal static void RequestSceneLoad(string name, bool additive)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (inStep)
            {
                pendingScenes.Add((name, additive));
            }
            else
            {
                LoadScene(name, additive);
            }
        }

        // A plain load first destroys every root object not kept by DontDestroyOnLoad; an additive one keeps all.
        private static void LoadScene(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in RootObjects())
                {
                    if (!root.keepOnLoad)
                    {
                        DestroyNow(root);
                    }
                }
                ProcessDestroys();
                LoadedSceneName = name;
                Time.LevelLoadTime = Time.PreciseTime;
            }
            try
            {
                scenes[name]();
            }
            catch (Exception exception)
            {
                ReportException(exception, null);
            }
        }

        // ================= Registry =================

        internal static void RegisterGameObject(GameObject go)
        {
            sceneObjects.Add(go);
        }

        // Puts a copy built outside the scene into it.
        internal static void RegisterHierarchy(GameObject go)
        {
            go.isAsset = false;
            sceneObjects.Add(go);
            foreach (Transform child in go.transform.ChildList)
            {
                RegisterHierarchy(child.gameObject);
            }
        }

        // Awake/OnEnable for a copy that was just put in the scene.
        internal static void WakeHierarchy(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                PropagateActivation(go, true);
            }
        }

        internal static void RegisterScriptableObject(ScriptableObject scriptable)
        {
            scriptableObjects.Add(scriptable);
            CallNoArguments(scriptable, "Awake");
            CallNoArguments(scriptable, "OnEnable");
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return sceneObjects.ToArray();
        }

        private static GameObject[] RootObjects()
        {
            return sceneObjects.FindAll(go => go.transform.parent == null).ToArray();
        }

        internal static GameObject GameObjectOf(Object target)
        {
            if (target is GameObject go)
            {
                return go;
            }
            if (target is Component component)
            {
                return component.gameObject;
            }
            return null;
        }

        // Live objects for FindObjectOfType(s): components on active scene objects, active game objects, scriptable objects.
        internal static IEnumerable<Object> FindLiveObjects(Type type)
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component component in go.ComponentList.ToArray())
                {
                    if (type.IsInstanceOfType(component) && !component.isDestroyed)
                    {
                        yield return component;
                    }
                }
            }
            foreach (ScriptableObject scriptable in scriptableObjects.ToArray())
            {
                if (type.IsInstanceOfType(scriptable) && !scriptable.isDestroyed)
                {
                    yield return scriptable;
                }
            }
        }

        internal static object CreateUninitialized(Type type)
        {
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        // Runs the parameterless constructor (field initializers included) on an object made by CreateUninitialized,
        // so a component already knows its gameObject while it is constructed.
        internal static void RunConstructor(object instance)
        {
            ConstructorInfo constructor = instance.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor == null)
            {
                if (instance is Object engineObject)
                {
                    engineObject.GetInstanceID();
                }
                return;
            }
            try
            {
                constructor.Invoke(instance, null);
            }
            catch (TargetInvocationException exception)
            {
                ReportException(exception.InnerException ?? exception, instance as Object);
            }
        }

        // ================= Components and activation =================

        internal static Component AddComponent(GameObject go, Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + componentType + "' is not a component type that can be added");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return go.transform;
            }
            foreach (RequireComponent requirement in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (requirement.RequiredType != null && go.GetComponent(requirement.RequiredType) == null)
                {
                    AddComponent(go, requirement.RequiredType);
                }
            }
            // The component is attached before its constructor runs, so a constructor or field
            // initializer can already reach gameObject and transform. Unity does not allow those
            // calls from a MonoBehaviour constructor.
            Component component = (Component)CreateUninitialized(componentType);
            component.AttachTo(go);
            RunConstructor(component);
            go.ComponentList.Add(component);
            if (go.activeInHierarchy)
            {
                Wake(component);
            }
            return component;
        }

        // Awake (once) then OnEnable (if enabled) for a script on an active object.
        private static void Wake(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script == null || script.isDestroyed)
            {
                return;
            }
            if (!script.awakeCalled)
            {
                script.awakeCalled = true;
                CallNoArguments(script, "Awake");
            }
            if (script.enabledValue && !script.isEnabledNotified && !script.isDestroyed && script.gameObject.activeInHierarchy)
            {
                script.isEnabledNotified = true;
                CallNoArguments(script, "OnEnable");
            }
        }

        private static void Sleep(MonoBehaviour script)
        {
            if (script.isEnabledNotified)
            {
                script.isEnabledNotified = false;
                CallNoArguments(script, "OnDisable");
            }
        }

        /// <summary>After the object's activeInHierarchy changed: Awake/OnEnable or OnDisable (and coroutines stop) down the tree.</summary>
        internal static void PropagateActivation(GameObject root, bool nowActive)
        {
            if (root.isAsset)
            {
                return;
            }
            if (nowActive)
            {
                Activate(root);
            }
            else
            {
                Deactivate(root, true);
            }
        }

        private static void Activate(GameObject go)
        {
            if (!go.activeSelf)
            {
                return;
            }
            foreach (Component component in go.ComponentList.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                Wake(component);
            }
            foreach (Transform child in go.transform.ChildList.ToArray())
            {
                Activate(child.gameObject);
            }
        }

        private static void Deactivate(GameObject go, bool isRoot)
        {
            if (!isRoot && !go.activeSelf)
            {
                return;
            }
            foreach (Component component in go.ComponentList.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Sleep(script);
                    StopCoroutines(script, coroutine => true);
                }
            }
            foreach (Transform child in go.transform.ChildList.ToArray())
            {
                Deactivate(child.gameObject, false);
            }
        }

        internal static void OnEnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour script = behaviour as MonoBehaviour;
            if (script == null || script.gameObject == null || !script.gameObject.activeInHierarchy)
            {
                return;
            }
            if (script.enabledValue)
            {
                Wake(script);
            }
            else
            {
                Sleep(script);
            }
        }

        private static bool IsRunnable(MonoBehaviour script)
        {
            return !script.isDestroyed && script.awakeCalled && script.enabledValue && script.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> ActiveScripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.ComponentList)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        private static void UpdateEngineComponents()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.ComponentList.ToArray())
                {
                    if (!(component is MonoBehaviour) && !component.isDestroyed)
                    {
                        try
                        {
                            component.OnEngineUpdate(Time.deltaTime);
                        }
                        catch (Exception exception)
                        {
                            ReportException(exception, component);
                        }
                    }
                }
            }
        }

        // ================= Destroy =================

        internal static void ScheduleDestroy(Object target, float delay)
        {
            if (delay > 0f)
            {
                delayedDestroys.Add(new DelayedDestroy { Target = target, DueTime = Time.PreciseTime + delay });
                return;
            }
            if (!target.isMarkedForDestroy)
            {
                target.isMarkedForDestroy = true;
                pendingDestroys.Add(target);
            }
        }

        private static void ProcessDestroys()
        {
            foreach (DelayedDestroy delayed in delayedDestroys.ToArray())
            {
                if (Time.PreciseTime + TimeEpsilon >= delayed.DueTime)
                {
                    delayedDestroys.Remove(delayed);
                    ScheduleDestroy(delayed.Target, 0f);
                }
            }
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object target in batch)
                {
                    DestroyNow(target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target.isDestroyed)
            {
                return;
            }
            if (target is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (target is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the game object instead.");
            }
            else if (target is Component component)
            {
                DestroyComponent(component);
            }
            else if (target is ScriptableObject scriptable)
            {
                CallNoArguments(scriptable, "OnDisable");
                CallNoArguments(scriptable, "OnDestroy");
                scriptableObjects.Remove(scriptable);
                scriptable.OnEngineDestroy();
            }
            else
            {
                target.OnEngineDestroy();
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                Deactivate(go, true);
            }
            List<GameObject> subtree = new List<GameObject>();
            CollectSubtree(go, subtree);
            foreach (GameObject member in subtree)
            {
                foreach (Component component in member.ComponentList.ToArray())
                {
                    if (component is MonoBehaviour script && !script.isDestroyed)
                    {
                        if (script.awakeCalled && !member.isAsset)
                        {
                            CallNoArguments(script, "OnDestroy");
                        }
                        StopCoroutines(script, coroutine => true);
                        CancelInvokes(script, null);
                    }
                }
            }
            go.transform.SetParentRaw(null);
            foreach (GameObject member in subtree)
            {
                member.OnEngineDestroy();
            }
            sceneObjects.RemoveAll(member => member.isDestroyed);
        }

        private static void CollectSubtree(GameObject go, List<GameObject> subtree)
        {
            subtree.Add(go);
            foreach (Transform child in go.transform.ChildList.ToArray())
            {
                CollectSubtree(child.gameObject, subtree);
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour script)
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Sleep(script);
                }
                if (script.awakeCalled)
                {
                    CallNoArguments(script, "OnDestroy");
                }
                StopCoroutines(script, coroutine => true);
                CancelInvokes(script, null);
            }
            component.gameObject.ComponentList.Remove(component);
            component.OnEngineDestroy();
        }

        // ================= Messages =================

        /// <summary>A method of the type or its bases (any visibility) with this name and this many parameters
        /// (-1: none or one, as SendMessage takes).</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount = -1)
        {
            (Type, string, int) key = (type, name, parameterCount);
            if (methodCache.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type current = type; current != null && found == null; current = current.BaseType)
            {
                foreach (MethodInfo method in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name == name && !method.IsGenericMethodDefinition && (parameterCount < 0 ? count <= 1 : count == parameterCount))
                    {
                        found = method;
                        break;
                    }
                }
            }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls the named method (no parameter, or one taking the argument) if the object has one;
        /// exceptions are reported, not thrown.</summary>
        internal static bool CallMessage(Object target, string methodName, object argument)
        {
            return CallMethod(target, methodName, -1, argument);
        }

        // Engine messages (Awake, Update, Invoke targets...) take no parameter.
        private static bool CallNoArguments(Object target, string methodName)
        {
            return CallMethod(target, methodName, 0, null);
        }

        private static bool CallMethod(Object target, string methodName, int parameterCount, object argument)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, parameterCount);
            if (method == null)
            {
                return false;
            }
            Invoke(target, method, argument);
            return true;
        }

        private static object Invoke(Object target, MethodInfo method, object argument)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = null;
            if (parameters.Length == 1)
            {
                Type parameterType = parameters[0].ParameterType;
                if (argument == null && parameterType.IsValueType)
                {
                    argument = Activator.CreateInstance(parameterType);
                }
                arguments = new object[] { argument };
            }
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                ReportException(exception.InnerException ?? exception, target);
            }
            catch (ArgumentException exception)
            {
                ReportException(exception, target);
            }
            return null;
        }

        // Start may be a coroutine (IEnumerator Start()).
        private static void CallLifecycle(MonoBehaviour script, string methodName)
        {
            MethodInfo method = FindMethod(script.GetType(), methodName, 0);
            if (method == null)
            {
                return;
            }
            object result = Invoke(script, method, null);
            if (result is IEnumerator routine && !script.isDestroyed)
            {
                script.StartCoroutine(routine);
            }
        }

        internal static void ReportException(Exception exception, Object context)
        {
            Exceptions.Add(exception);
            Debug.LogException(exception);
        }

        // ================= Coroutines =================

        internal static void AddCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Owner == (object)owner && !coroutine.IsFinished && match(coroutine))
                {
                    coroutine.Stop();
                }
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.IsFinished)
                {
                    continue;
                }
                MonoBehaviour owner = coroutine.Owner;
                if (owner.isDestroyed || !owner.gameObject.activeInHierarchy)
                {
                    coroutine.Stop();
                    continue;
                }
                if (coroutine.IsReady())
                {
                    coroutine.Resume();
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.IsFinished);
        }

        // ================= Invoke =================

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeEntry { Owner = owner, MethodName = methodName, DueTime = Time.PreciseTime + time, RepeatRate = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry entry in invokes)
            {
                if (entry.Owner == (object)owner && (methodName == null || entry.MethodName == methodName))
                {
                    entry.Cancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry entry in invokes)
            {
                if (!entry.Cancelled && entry.Owner == (object)owner && (methodName == null || entry.MethodName == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (entry.Cancelled || entry.Owner.isDestroyed)
                {
                    entry.Cancelled = true;
                    continue;
                }
                if (Time.PreciseTime + TimeEpsilon < entry.DueTime)
                {
                    continue;
                }
                if (entry.RepeatRate > 0f)
                {
                    entry.DueTime += entry.RepeatRate;
                }
                else
                {
                    entry.Cancelled = true;
                }
                if (!CallNoArguments(entry.Owner, entry.MethodName))
                {
                    Debug.LogError("Trying to Invoke method: " + entry.Owner.GetType().Name + "." + entry.MethodName + " couldn't be called.");
                }
            }
            invokes.RemoveAll(entry => entry.Cancelled);
        }

        // ================= HTTP =================

        internal static void TrackRequest(Task request)
        {
            lock (requests)
            {
                requests.Add(request);
            }
        }

        private static void WaitForRequests(float deltaTime)
        {
            Task[] pending;
            lock (requests)
            {
                requests.RemoveAll(request => request.IsCompleted);
                pending = requests.ToArray();
            }
            if (pending.Length > 0)
            {
                Task.WaitAny(pending, TimeSpan.FromSeconds(Math.Max(deltaTime, 0.001f)));
            }
        }
    }
}
