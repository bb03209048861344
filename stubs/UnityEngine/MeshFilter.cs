// Stand-in for the Unity engine: MeshFilter, holds the mesh of its object.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        private Mesh sharedMeshValue;
        // The instance id of the filter that made the mesh copy (a clone makes its own).
        private int meshOwnerId;

        public Mesh sharedMesh
        {
            get { return sharedMeshValue; }
            set
            {
                sharedMeshValue = value;
                meshOwnerId = 0;
            }
        }

        /// <summary>This filter's own copy of its mesh, made on the first read.</summary>
        public Mesh mesh
        {
            get
            {
                if (sharedMeshValue == null)
                {
                    sharedMeshValue = new Mesh();
                    meshOwnerId = GetInstanceID();
                }
                else if (meshOwnerId != GetInstanceID())
                {
                    sharedMeshValue = sharedMeshValue.Copy();
                    meshOwnerId = GetInstanceID();
                }
                return sharedMeshValue;
            }
            set
            {
                sharedMeshValue = value;
                meshOwnerId = GetInstanceID();
            }
        }
    }
}
