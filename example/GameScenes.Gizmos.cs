// What the My Kingdom scene holds for using a gizmo on a nest, until the scene gets it whole: the
// window keeper the gizmos window registers with, the egg a nest shows, the camera a tap is cast
// from and the colliders a tap finds a building by.
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    private static void CreateGizmoSceneParts(List<GameObject> buildings)
    {
        Create<UIPopUpBehaviour>("PopUp Behaviour");
        Create<DragonCommonLevelAssetManager>("Level Assets");
        Create<DragonEgg>("Common Egg", egg => Set(egg, "type", DragonType.Common));
        Camera camera = Create<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(50, 150, 50);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        foreach (GameObject building in buildings)
        {
            building.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
        }
    }
}
