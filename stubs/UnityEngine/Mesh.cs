// Stand-in for the Unity engine: Mesh, keeps its vertex data and bounds.
namespace UnityEngine
{
    public class Mesh : Object
    {
        private Vector3[] vertexList = new Vector3[0];
        private Bounds meshBounds;

        public Vector3[] vertices
        {
            get { return (Vector3[])vertexList.Clone(); }
            set
            {
                vertexList = value != null ? (Vector3[])value.Clone() : new Vector3[0];
                RecalculateBounds();
            }
        }

        public Vector3[] normals { get; set; } = new Vector3[0];

        public Vector4[] tangents { get; set; } = new Vector4[0];

        public Vector2[] uv { get; set; } = new Vector2[0];

        public Vector2[] uv2 { get; set; } = new Vector2[0];

        public Color[] colors { get; set; } = new Color[0];

        public int[] triangles { get; set; } = new int[0];

        public Bounds bounds
        {
            get { return meshBounds; }
            set { meshBounds = value; }
        }

        public void RecalculateBounds()
        {
            if (vertexList.Length == 0)
            {
                meshBounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Vector3 min = vertexList[0];
            Vector3 max = vertexList[0];
            foreach (Vector3 vertex in vertexList)
            {
                min = Vector3.Min(min, vertex);
                max = Vector3.Max(max, vertex);
            }
            meshBounds = new Bounds((min + max) * 0.5f, max - min);
        }

        public void Clear()
        {
            vertexList = new Vector3[0];
            normals = new Vector3[0];
            tangents = new Vector4[0];
            uv = new Vector2[0];
            uv2 = new Vector2[0];
            colors = new Color[0];
            triangles = new int[0];
            meshBounds = new Bounds(Vector3.zero, Vector3.zero);
        }
    }
}
