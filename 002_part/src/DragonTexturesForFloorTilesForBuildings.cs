/*
 * Replaces the material of each child renderer whose name contains "Tile" with a copy textured for
 * the current level's dragon family. Each distinct shared material gets exactly one textured
 * instance, cached in a list, so tiles that shared a material still share the replacement.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonTexturesForFloorTilesForBuildings : TexturesForFloorTilesForBuildings
{
	[SerializeField] Texture2D fireKingdom;
	[SerializeField] Texture2D earthKingdom;
	[SerializeField] Texture2D waterKingdom;
	[SerializeField] Texture2D airKingdom;		
	
	/// <summary>
	/// Maps each original shared material to its textured instance, one entry per distinct
	/// material. Entries are never removed, so an instance keeps the texture picked when it was
	/// first created.
	/// </summary>
	List<SharedMaterialAndInstance> materials = new List<SharedMaterialAndInstance>();
	
	public override void SetTextureOnChildren()
	{
		// Passing true includes inactive children as well.
		Renderer[] allChildRenderer = GetComponentsInChildren<Renderer>(true);
		foreach (Renderer renderer in allChildRenderer)
		{
			if (renderer.name.Contains("Tile"))			
			{
				renderer.sharedMaterial = GetSharedMaterialInstance(renderer.sharedMaterial);				
			}
		}		
	}	
	
	Material GetSharedMaterialInstance(Material sharedMaterial)	
	{
		// Matching is by reference, so two different material assets with identical settings still
		// get separate instances.
		SharedMaterialAndInstance sharedInstance = 
			materials.Find(m => m.sharedMaterial == sharedMaterial);
		
		if (sharedInstance != null)
			return sharedInstance.instance;
		else
			return AddMaterialInstance(sharedMaterial);
	}
	
	Material AddMaterialInstance(Material sharedMaterial)
	{
		SharedMaterialAndInstance sharedInstance = new SharedMaterialAndInstance(sharedMaterial, GetTextureForCurrentKingdom());
		materials.Add(sharedInstance);
		return sharedInstance.instance;
	}
	
	Texture2D GetTextureForCurrentKingdom()
	{
		switch (DragonLevelLoader.Instance.CurrentLevelDragonFamily)
		{
		case DragonFamily.Fire:
			return fireKingdom;
		case DragonFamily.Earth:
			return earthKingdom;
		case DragonFamily.Water:
			return waterKingdom;
		case DragonFamily.Air:
			return airKingdom;
		default:
			Debug.LogWarning("Unrecognized dragon family: " + DragonLevelLoader.Instance.CurrentLevelDragonFamily);
			return fireKingdom;
		}
	}
}
