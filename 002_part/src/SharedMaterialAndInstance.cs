/*
 * Pairs a shared material with a clone of it whose main texture is replaced, leaving the shared
 * material itself unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SharedMaterialAndInstance 
{
	public Material sharedMaterial;
	public Material instance;

	public SharedMaterialAndInstance(Material sharedMaterial, Texture2D texture)
	{
		this.sharedMaterial = sharedMaterial;
		this.instance = UnityEngine.Object.Instantiate(sharedMaterial) as Material;
		this.instance.mainTexture = texture;
	}
}
