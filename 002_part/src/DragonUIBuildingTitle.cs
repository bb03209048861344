/*
 * Offers UIBuildingTitle under its own component menu entry, adding no behavior.
 */
using UnityEngine;

[AddComponentMenu("MOTD UI/3D Building Title")]
public class DragonUIBuildingTitle : UIBuildingTitle
{
}
