/*
 * Serializable entry naming the small and normal textures for one building subtype.
 */
using UnityEngine;

[System.Serializable]
public class UIShopBuildingDictionaryElement
{
	public string smallTextureName;
	public string textureName;
	public BuildingSubtype type;
}
