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
    }
}
