using UnityEngine;

/// <summary>
/// This class serves as a dummy class, whose only purpose is to use the same methods
/// that work for CachedMeshData.
/// </summary>
public class CachedSingleMeshData : CachedMeshData
{
    public CachedSingleMeshData(Mesh mesh) : base()
    {
        // The arrays are read from the mesh getters, which return copies, so later edits to the
        // mesh are not seen here.
        vertices= mesh.vertices;
        uv = mesh.uv;
        uv2 = mesh.uv2;
        triangleIndices = mesh.triangles;
    }
}
