// Stand-in for the Unity engine: LayerMask, a bit mask of layers, and the project's layer names.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        private const int FirstUserLayer = 8;
        private const int LayerCount = 32;

        private static readonly object Gate = new object();
        private static readonly string[] LayerNames = CreateBuiltinLayers();

        private int mask;

        public static implicit operator int(LayerMask layerMask)
        {
            return layerMask.mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask result = new LayerMask();
            result.mask = intVal;
            return result;
        }

        /// <summary>
        /// The layer with this name. The project's own layers (named like the Faction values) are not listed
        /// anywhere here, so a name seen for the first time takes the next free user layer (8 to 31);
        /// -1 when the name is empty or all layers are taken.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            lock (Gate)
            {
                for (int i = 0; i < LayerCount; i++)
                {
                    if (LayerNames[i] == layerName)
                    {
                        return i;
                    }
                }
                for (int i = FirstUserLayer; i < LayerCount; i++)
                {
                    if (LayerNames[i] == null)
                    {
                        LayerNames[i] = layerName;
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null)
            {
                throw new ArgumentNullException("layerNames");
            }
            int result = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer != -1)
                {
                    result |= 1 << layer;
                }
            }
            return result;
        }

        private static string[] CreateBuiltinLayers()
        {
            string[] names = new string[LayerCount];
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            return names;
        }
    }
}
