// Stand-in for the Unity engine: Application, platform, paths, level loading, URLs and quitting.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Set by the host through EngineHost.Platform (Android by default).</summary>
        public static RuntimePlatform platform
        {
            get { return EngineHost.Platform; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        /// <summary>Set by the host through EngineHost.InternetReachability (reachable by default).</summary>
        public static NetworkReachability internetReachability
        {
            get { return EngineHost.InternetReachability; }
        }

        /// <summary>The folder "persistent" under the working directory (or EngineHost.PersistentDataPath); created.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = EngineHost.PersistentDataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string loadedLevelName
        {
            get { return EngineHost.LoadedSceneName; }
        }

        /// <summary>Destroys what isn't kept and runs what the host registered for the scene (at the end of the frame while a frame runs).</summary>
        public static void LoadLevel(string name)
        {
            EngineHost.RequestSceneLoad(name, false);
        }

        /// <summary>Runs what the host registered for the scene without destroying anything.</summary>
        public static void LoadLevelAdditive(string name)
        {
            EngineHost.RequestSceneLoad(name, true);
        }

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("[Application] OpenURL " + url);
        }
    }
}
