/*
 * Writes one mesh's per-vertex data and index data into a larger destination array at a given
 * offset, applying the transform each kind of data needs. Positions go through the full
 * local-to-world matrix. Normals and tangent directions go through its inverse transpose and are
 * renormalized. Lightmap UVs are scaled and shifted, and triangle indices are shifted by the
 * vertex offset. No method resizes anything, so dst must already have room for src.Length entries
 * starting at offsetInDst.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MeshCombineUtility {
    
    #region Vertices

    public static void CopyVertices(Vector3[] src, Vector3[] dst, int offsetInDst, Matrix4x4 localToWorldMatrix) {
        for (int i = 0; i < src.Length; i++) {
            dst[i + offsetInDst] = localToWorldMatrix.MultiplyPoint(src[i]);
        }
    }

    public static void CopyNormal(Vector3[] src, Vector3[] dst, int offsetInDst, Matrix4x4 localToWorldMatrix) {
        // The inverse transpose keeps normals perpendicular to their surfaces under non-uniform
        // scale, and MultiplyVector leaves out translation.
        Matrix4x4 inverseTranspose = localToWorldMatrix.inverse.transpose;
        for (int i = 0; i < src.Length; i++) {
            dst[i + offsetInDst] = inverseTranspose.MultiplyVector(src[i]).normalized;
        }
    }

    #endregion

    #region UV

    public static void CopyUVs(Vector2[] src, Vector2[] dst, int offsetInDst) {
        src.CopyTo(dst, offsetInDst);
    }

    /// <summary>
    /// tilingOffset packs the scale in x and y and the offset in z and w. With tiling (0.5, 0.5)
    /// and offset (0.25, 0), a UV of (1, 1) becomes (0.75, 0.5).
    /// </summary>
    public static void CopyLightMapUVs(Vector2[] src, Vector2[] dst, int offsetInDst, Vector4 tilingOffset) {
        Vector2 tiling = new Vector2(tilingOffset.x, tilingOffset.y);
        Vector2 offset = new Vector2(tilingOffset.z, tilingOffset.w);
        for (int i = 0; i < src.Length; i++) {
            dst[i + offsetInDst] = offset + new Vector2(tiling.x * src[i].x, tiling.y * src[i].y);
        }
    }

    #endregion

    #region Others

    public static void CopyColors(Color[] src, Color[] dst, int offsetInDst) {
        src.CopyTo(dst, offsetInDst);
    }

    public static void CopyTangents(Vector4[] src, Vector4[] dst, int offsetInDst, Matrix4x4 localToWorldMatrix) {
        Matrix4x4 inverseTranspose = localToWorldMatrix.inverse.transpose;
        for (int i = 0; i < src.Length; i++) {
            // The w component is carried over unchanged; only the direction part is transformed.
            Vector4 birdTangent = src[i];
            Vector3 tangent = new Vector3(birdTangent.x, birdTangent.y, birdTangent.z);
            tangent = inverseTranspose.MultiplyVector(tangent).normalized;
            dst[i + offsetInDst] = new Vector4(tangent.x, tangent.y, tangent.z, birdTangent.w);
        }
    }

    /// <summary>
    /// With vertexOffset 100, a source triangle (0, 1, 2) is written as (100, 101, 102).
    /// </summary>
    public static void CopyTriangleIndices(int[] src, int[] dst, int offsetInDst, int vertexOffset) {
        for (int i = 0; i < src.Length; i++) {
            dst[i + offsetInDst] = src[i] + vertexOffset;
        }
    }

    #endregion

}
