/*
 * Adds an inspector-set IconType field to UIIcon and nothing else.
 */
using UnityEngine;

public class DragonUIIcon :UIIcon
{
	public IconType type;
}
