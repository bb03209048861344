using UnityEngine;

/// <summary>
/// The buffers of a mesh kept out of the mesh itself, so they are read once and combined without
/// copying them again.
/// </summary>
public abstract class CachedMeshData
{
    public Vector3[] vertices;
    public Vector2[] uv;
    public Vector2[] uv2;
    public int[] triangleIndices;

    protected CachedMeshData()
    {
    }

    public int VertexCount
    {
        get { return vertices.Length; }
    }

    public int TriangleIndexCount
    {
        get { return triangleIndices.Length; }
    }
}
