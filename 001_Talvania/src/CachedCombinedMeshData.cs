/*
 * Keeps one set of vertex, UV, lightmap UV and triangle index arrays that holds many meshes laid
 * out back to back, and grows or shrinks those arrays as meshes are added or removed. Adding first
 * sums the cached sizes of every mesh filter, reallocates once, then copies each mesh in list
 * order, moving its vertices to world space and shifting its indices by where its vertices land.
 * Removing rebuilds smaller arrays that skip one mesh's segment and lowers the later indices so
 * they still point at the right vertices. RemoveMesh gets the segment's start positions from the
 * caller.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CachedCombinedMeshData : CachedMeshData {

    #region Public methods

    /// <summary>
    /// Starts with empty arrays so the first AddMeshesToCombine call can copy from them and append
    /// at offset zero.
    /// </summary>
    public CachedCombinedMeshData() {
        vertices = new Vector3[0];
        uv = new Vector2[0];
        uv2 = new Vector2[0];
        triangleIndices = new int[0];
    }

    /// <summary>
    /// The first pass only sums sizes, so the arrays are reallocated once for the whole batch
    /// rather than once per mesh.
    /// </summary>
    public void AddMeshesToCombine(List<MeshFilter> meshFiltersToCombine) {
        int additionalVertexCount = 0;
        int additionalTriangleIndexCount = 0;
        for (int i = 0; i < meshFiltersToCombine.Count; i++) {
            CachedMeshData thisMeshData = BatchingManager.GetCachedMeshData(meshFiltersToCombine[i].sharedMesh);
            additionalVertexCount += thisMeshData.VertexCount;
            additionalTriangleIndexCount += thisMeshData.TriangleIndexCount;
        }
        // The offsets are read before IncreaseBufferSizes reallocates the arrays, so the new
        // meshes' data begins where the existing data ends.
        int vertexOffset = this.VertexCount;
        int triangleIndexOffset = this.TriangleIndexCount;
        IncreaseBufferSizes(additionalVertexCount, additionalTriangleIndexCount);
        AddMeshesData(meshFiltersToCombine, vertexOffset, triangleIndexOffset);
    }

    /// <summary>
    /// previousMeshesVertexCount and previousMeshesTriangleCount give where the removed mesh's
    /// vertices and triangle indices start in these buffers; the lengths to drop come from
    /// meshData.
    /// </summary>
    public void RemoveMesh(CachedSingleMeshData meshData, int previousMeshesVertexCount, int previousMeshesTriangleCount) {
        Vector3[] oldVertices = vertices;
        Vector2[] oldUV = uv;
        Vector2[] oldUV2 = uv2;
        int[] oldTriangleIndices = triangleIndices;
        int oldVertexCount = this.VertexCount;
        int vertexCountToRemove = meshData.VertexCount;
        int triangleIndexCountToRemove = meshData.TriangleIndexCount;
        vertices = new Vector3[oldVertexCount - vertexCountToRemove];
        uv = new Vector2[oldVertexCount - vertexCountToRemove];
        uv2 = new Vector2[oldVertexCount - vertexCountToRemove];
        triangleIndices = new int[oldTriangleIndices.Length - triangleIndexCountToRemove];
        CopyBufferExceptSegment(oldVertices, vertices, previousMeshesVertexCount);
        CopyBufferExceptSegment(oldUV, uv, previousMeshesVertexCount);
        CopyBufferExceptSegment(oldUV2, uv2, previousMeshesVertexCount);
        // Indices after the removed segment are lowered by the removed vertex count, because every
        // vertex behind the gap moves down by that many slots.
        CopyIndexBufferExceptSegment(oldTriangleIndices, triangleIndices, previousMeshesTriangleCount, vertexCountToRemove);
    }

    #endregion

    #region Buffers increment

    /// <summary>
    /// Allocates larger arrays and copies the existing data to the front, leaving the added tail
    /// zeroed for AddMeshesData to fill.
    /// </summary>
    private void IncreaseBufferSizes(int vertexCountIncrease, int triangleIndexCountIncrease) {
        Vector3[] oldVertices = vertices;
        Vector2[] oldUV = uv;
        Vector2[] oldUV2 = uv2;
        int[] oldTriangleIndices = triangleIndices;
        int oldVertexCount = this.VertexCount;
        vertices = new Vector3[oldVertexCount + vertexCountIncrease];
        uv = new Vector2[oldVertexCount + vertexCountIncrease];
        uv2 = new Vector2[oldVertexCount + vertexCountIncrease];
        triangleIndices = new int[oldTriangleIndices.Length + triangleIndexCountIncrease];
        oldVertices.CopyTo(vertices, 0);
        oldUV.CopyTo(uv, 0);
        oldUV2.CopyTo(uv2, 0);
        oldTriangleIndices.CopyTo(triangleIndices, 0);
    }

    #endregion

    #region Mesh data copy into buffers

    /// <summary>
    /// Walks the list in the same order as the sizing pass, so each mesh lands right after the
    /// previous one, with vertexOffset and triangleIndexOffset advancing by that mesh's counts.
    /// Triangle indices are shifted by vertexOffset so they refer to that mesh's vertices inside
    /// the combined buffer.
    /// </summary>
    private void AddMeshesData(List<MeshFilter> meshFiltersToCombine, int vertexOffset, int triangleIndexOffset) {
        foreach (MeshFilter meshFilter in meshFiltersToCombine) {
            CachedMeshData thisMeshData = BatchingManager.GetCachedMeshData(meshFilter.sharedMesh);
            Matrix4x4 inverseTransposeLocalToWorldMatrix = meshFilter.transform.localToWorldMatrix;
            MeshCombineUtility.CopyVertices(thisMeshData.vertices, vertices, vertexOffset, inverseTransposeLocalToWorldMatrix);
            MeshCombineUtility.CopyUVs(thisMeshData.uv, uv, vertexOffset);
            MeshCombineUtility.CopyLightMapUVs(thisMeshData.uv2, uv2, vertexOffset, meshFilter.renderer.lightmapTilingOffset);
            MeshCombineUtility.CopyTriangleIndices(thisMeshData.triangleIndices, triangleIndices, triangleIndexOffset, vertexOffset);
            vertexOffset += thisMeshData.VertexCount;
            triangleIndexOffset += thisMeshData.TriangleIndexCount;
        }
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Copies src into dst but leaves out one run that starts at segmentStartIndex and is as long
    /// as the size difference. For example, with src length 10, dst length 7 and start 4, elements
    /// 0..3 are copied as they are, src 4..6 are skipped, and src 7..9 go to dst 4..6.
    /// </summary>
    private void CopyBufferExceptSegment(Array src, Array dst, int segmentStartIndex) {
        Array.Copy(src, 0, dst, 0, segmentStartIndex);
        int segmentLength = src.Length - dst.Length;
        int segmentEndIndex = segmentStartIndex + segmentLength; 
        int lengthFromFirstSegment = dst.Length - segmentStartIndex;
        Array.Copy(src, segmentEndIndex, dst, segmentStartIndex, lengthFromFirstSegment);
    }

    /// <summary>
    /// Does the same skip as CopyBufferExceptSegment for index data, but every index copied from
    /// after the gap is reduced by vertexCountDecrease; if the removed mesh had 4 vertices, index 9
    /// becomes 5.
    /// </summary>
    private void CopyIndexBufferExceptSegment(int[] src, int[] dst, int segmentStartIndex, int vertexCountDecrease) {
        Array.Copy(src, 0, dst, 0, segmentStartIndex);
        int segmentLength = src.Length - dst.Length;
        for (int i = segmentStartIndex; i < dst.Length; i++) {
            dst[i] = src[i + segmentLength] - vertexCountDecrease;
        }
    }

    #endregion

}
