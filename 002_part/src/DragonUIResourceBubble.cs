/*
 * Offers UIResourceBubble under its own component menu entry, adding nothing.
 */
using UnityEngine;

[AddComponentMenu("MOTD UI/3D Collect Resource Icon")]
public class DragonUIResourceBubble : UIResourceBubble
{

}
