// The parts of My Kingdom's challenge windows that their prefab files give beyond the references.
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    /// <summary>An achievement row's three trophy places (left, center, right), as the row's prefab gives them.</summary>
    private static void AddChallengeDetails(Component component)
    {
        if (component is UITrophiesContainer trophies)
        {
            Set(trophies, "trophiesPosition", new List<Vector3> { new Vector3(-40f, 0f, 0f), Vector3.zero, new Vector3(40f, 0f, 0f) });
            Set(trophies, "trophiesRotation", new List<Vector3> { Vector3.zero, Vector3.zero, Vector3.zero });
            Set(trophies, "trophiesScale", new List<Vector3> { Vector3.one, Vector3.one, Vector3.one });
        }
    }
}
