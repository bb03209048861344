// Stand-in for the Unity engine: MeshFilter, holds the mesh of its object.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        private Mesh sharedMeshValue;

        public Mesh sharedMesh
        {
            get { return sharedMeshValue; }
            set { sharedMeshValue = value; }
        }
    }
}
