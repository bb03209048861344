using UnityEngine;
using System.Reflection;
using System;

public static class Extensions
{
    /// <summary>
    /// Gets the Attribute Value for a given Enum item
    /// </summary>
    /// <typeparam name="T">The Attrbute type to get</typeparam>
    public static T GetAttribute<T>(this Enum enumValue) where T : Attribute
    {
        // A value that is not a named member, such as a combined flags value, has no field, so fi
        // is null and the next line throws.
        FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());
        object[] attributes = fi.GetCustomAttributes(typeof(T), false);
        if (attributes.Length > 0)
        {
            return attributes[0] as T;
        }
        else
        {
            return null;
        }
    }

    #region array

    /// <summary>
    /// Gets a subarray of the current array.
    /// </summary>
    /// <returns>The sub array.</returns>
    /// <param name="index">starting index.</param>
    /// <param name="length">number of elements to get.</param>
    public static T[] SubArray<T>(this T[] array, int index, int length)
    {
        // The length is not clamped, so index + length must not run past the source array or
        // Array.Copy throws.
        T[] result = new T[length];
        Array.Copy(array, index, result, 0, length);
        return result;
    }

    /// <summary>
    /// Writes the given range. It doesn't increases the size of the array.
    /// </summary>
    /// <param name="array">Array.</param>
    /// <param name="source">Source.</param>
    /// <param name="index">Index.</param>
    public static void OverrideRange<T>(this T[] array, T[] source, int index)
    {
        // The whole of source must fit from index onward, because the target array never grows.
        Array.Copy(source, 0, array, index, source.Length);
    }

    /// <summary>
    /// Inverts the X and Y values in an array of Vector2.
    /// </summary>
    /// <param name="array">Array.</param>
    public static void InvertXY(this Vector2[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = new Vector2(array[i].y, array[i].x);
        }
    }

    #endregion

}
