using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The light and fog of each family's town scenes, applied when a town is loaded. Loaded from the
/// ScenesRenderSettings asset in Resources.
/// </summary>
public class ScenesRenderSettings : ScriptableObject
{
	public const string ASSET_NAME = "ScenesRenderSettings";

	[Serializable]
	public class FamilyRenderSettings
	{
		public DragonFamily family;
		public Color ambientLight = Color.white;
		public bool fog;
		public Color fogColor = Color.white;
		public float fogDensity;
	}

	[SerializeField]
	private List<FamilyRenderSettings> settings = new List<FamilyRenderSettings>();

	private static ScenesRenderSettings instance;

	public static ScenesRenderSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(ASSET_NAME) as ScenesRenderSettings;
			}
			return instance;
		}
	}

	/// <summary>
	/// A family with no settings leaves the current ones and logs a warning.
	/// </summary>
	public void Apply(DragonFamily family)
	{
		FamilyRenderSettings familySettings = settings.Find(s => s.family == family);
		if (familySettings == null)
		{
			Debug.LogWarning("No render settings for family " + family);
			return;
		}
		RenderSettings.ambientLight = familySettings.ambientLight;
		RenderSettings.fog = familySettings.fog;
		RenderSettings.fogColor = familySettings.fogColor;
		RenderSettings.fogDensity = familySettings.fogDensity;
	}
}
