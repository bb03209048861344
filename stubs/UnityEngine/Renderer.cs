// Stand-in for the Unity engine: Renderer, keeps its materials and whether it is shown; draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] sharedMaterialList = new Material[0];
        // The instance id of the renderer that made the material copies; a clone made by Instantiate
        // has another id, so it makes its own copies instead of sharing the original's.
        private int materialOwnerId;
        private bool rendererEnabled = true;

        public bool enabled
        {
            get { return rendererEnabled; }
            set { rendererEnabled = value; }
        }

        /// <summary>Scale in x and y, offset in z and w.</summary>
        public Vector4 lightmapTilingOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

        public Material sharedMaterial
        {
            get { return sharedMaterialList.Length > 0 ? sharedMaterialList[0] : null; }
            set
            {
                if (sharedMaterialList.Length == 0)
                {
                    sharedMaterialList = new Material[1];
                }
                sharedMaterialList[0] = value;
                materialOwnerId = 0;
            }
        }

        /// <summary>
        /// This renderer's own copy of its material: the first read copies the shared material,
        /// later reads return the same copy.
        /// </summary>
        public Material material
        {
            get
            {
                MakeMaterialsOwn();
                return sharedMaterialList[0];
            }
            set
            {
                sharedMaterial = value;
                materialOwnerId = GetInstanceID();
            }
        }

        private void MakeMaterialsOwn()
        {
            if (sharedMaterialList.Length == 0)
            {
                sharedMaterialList = new Material[] { new Material() };
                materialOwnerId = GetInstanceID();
                return;
            }
            if (materialOwnerId == GetInstanceID())
            {
                return;
            }
            for (int i = 0; i < sharedMaterialList.Length; i++)
            {
                Material shared = sharedMaterialList[i] ?? new Material();
                Material copy = new Material(shared);
                copy.name = shared.name + " (Instance)";
                sharedMaterialList[i] = copy;
            }
            materialOwnerId = GetInstanceID();
        }
    }
}
