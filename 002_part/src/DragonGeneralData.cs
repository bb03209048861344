/*
 * Holds a dragon prefab's configured data and loads its textures at run time. Level data comes
 * from a nested lookup: DragonGeneralDataCollection matches the base type,
 * DragonGeneralDataByTypes the current type, and DragonGeneralDataByType the level, with each miss
 * logging a warning and yielding null. Textures are requested from Locator.AssetLoader by name,
 * and the base texture and its mask come back through separate callbacks. The model or preview
 * renderer is shown only on the second of those callbacks, gated by canShowModel or
 * canShowPreview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonGeneralData : MonoBehaviour {

	const string TEXTURE_BASE = "_MainTex";
	const string TEXTURE_MASK = "_Mask";

	[SerializeField] DragonSubtype subtype;
	[SerializeField] AudioClip spawnSound;
	[SerializeField] DragonModelData modelData;
	[SerializeField] BuildingType preferredBuildingsToTarget = BuildingType.Defensive;
	[SerializeField] BuildingSubtype preferredBuildingSubtypeToTarget = BuildingSubtype.Invalid;
	[SerializeField] int spellAreaOfEffectInTiles;
	[SerializeField] RiderAnimationPackage riderAnimations;
	[SerializeField] FireBreathSettings fireBreathSettings;
	[SerializeField] DragonGeneralDataCollection generalDataCollection;
	[SerializeField] DragonMaterialSettings dragonMaterials;
	[SerializeField] DragonPreviewData previewData;
	/// <summary>
	/// Armed by the first texture callback after LoadTexture resets it, so the second callback
	/// shows the model.
	/// </summary>
	bool canShowModel = false;
	/// <summary>
	/// The same two-callback gate for the preview renderer; LoadPreviewTextures resets it.
	/// </summary>
	bool canShowPreview = false;

	public FireBreathSettings FireBreathSettings {
		get {
			return fireBreathSettings;
		}
	}

	public DragonSubtype Subtype {
		get {
			return subtype;
		}
	}

	public DragonModelData ModelData {
		get {
			return modelData;
		}
	}

	public Animation AnimationComponent {
		get;
		private set;
	}

	public AudioSource AudioSourceComponent {
		get;
		private set;
	}

	public DragonPreviewData PreviewData {
		get {
			return previewData;
		} 
	}
		
	public BuildingType PreferredBuildingsToTarget {
		get {
			return preferredBuildingsToTarget;
		}
	}
	
	public BuildingSubtype PreferredBuildingSubtypeToTarget {
		get {
			return preferredBuildingSubtypeToTarget;
		}
	}
	
	public int SpellAreaOfEffectInTiles {
		get {
			return spellAreaOfEffectInTiles;
		}
	}
	
	public RiderAnimationPackage RiderAnimations {
		get {
			return riderAnimations;
		}
	}
	
	public DragonGeneralDataByLevel GetDataForLevel(DragonType baseType, DragonType currentType, int level) {
		return generalDataCollection.GetGeneralData(baseType, currentType, level, subtype);
	}
	
	void Awake() {
		// GetComponentInChildren also checks this object itself before its children.
		AnimationComponent = GetComponentInChildren<Animation>();
		AudioSourceComponent = audio;
	}
	
	public void PlaySpawnSound() {
		MainConfigBase.Instance.PlayOneShotAudioClip(AudioSourceComponent, spawnSound);
	}
	
	public void SetMaterial(DragonFamily family) {
		ModelData.SetInstanceMaterial(GetInstanceMaterial(family));
	}
	
	public void LoadTexture(DragonType type) {
		// Resetting the gate and hiding first keeps the model invisible until both new textures
		// are applied, whichever arrives first.
		canShowModel = false;
		ModelData.Hide();

		LoadMask(type, OnMaskLoaded, null);
		LoadTexture(type, OnTextureLoaded, null);
	}
	
	void TryShowModel() {
		// The first call only arms the flag and the second shows the model. If the mask arrives
		// first, its call arms the flag and the texture's call shows the model.
		if(canShowModel) {
			ModelData.Show();	
		} else {
			canShowModel = true;
		}
	}

	void OnTextureLoaded(Texture2D texture, object unusedParam) {
		ModelData.InstancedMaterial.SetTexture(TEXTURE_BASE, texture);
		TryShowModel();

	}

	void OnMaskLoaded(Texture2D texture, object unusedParam) {
		ModelData.InstancedMaterial.SetTexture(TEXTURE_MASK, texture);
		TryShowModel();
	}
	
	/// <summary>
	/// Takes any callback plus a parameter; the preview callbacks here expect the renderer to come
	/// back as their second argument.
	/// </summary>
	public void LoadTexture(DragonType type, System.Action<Texture2D, object> callback, object callbackParam) {
		Locator.AssetLoader.LoadTexture( GetTextureName(type), callback, callbackParam );
	}
	
	void LoadMask(DragonType type, System.Action<Texture2D, object> callback, object callbackParam) {
		Locator.AssetLoader.LoadTexture( GetMaskName(type), callback, callbackParam );
	}
	
	public string GetTextureName(DragonType type) {
		return generalDataCollection.GetTextureName(type, subtype);
	}
	
	public string GetMaskName(DragonType type) {
		// The mask name is the texture name with "_Mask" appended, so texture name "A" gives
		// "A_Mask".
		return generalDataCollection.GetTextureName(type, subtype) + TEXTURE_MASK;
	}
	
	/// <summary>
	/// Creates a new copy of the preview prefab that the caller owns and gives it this family's
	/// material. Its renderer stays hidden until both textures are set, and onTextureLoaded runs
	/// only after the base texture.
	/// </summary>
	public GameObject LoadPreview(DragonType currentType, DragonFamily family, System.Action onTextureLoaded) {
		GameObject previewObject = ModelData.InstantiatePreview();
		
		Renderer previewRenderer = previewObject.GetComponentInChildren<Renderer>();
		LoadPreviewTextures(currentType, family, previewRenderer, onTextureLoaded);
		
		return previewObject;
	}

	void LoadPreviewTextures(DragonType currentType, DragonFamily family, Renderer previewRenderer, System.Action onTextureLoaded) {
		previewRenderer.material = GetInstanceMaterial(family);
		previewRenderer.enabled = false;
		canShowPreview = false;
		LoadMask(currentType, OnPreviewMaskLoaded, previewRenderer);
		// Wraps the parameterless action to fit the loader's callback signature; the null check
		// lets callers pass null.
		System.Action<Texture2D, object> onPreviewLoaded = delegate(Texture2D texture, object param) {
			if(onTextureLoaded != null) {
				onTextureLoaded.Invoke();
			} 
		};
		// A combined delegate invokes its parts in order, so OnPreviewTextureLoaded sets the
		// texture before the caller's action runs. The renderer travels as the callback parameter.
		LoadTexture(currentType, new System.Action<Texture2D, object>(OnPreviewTextureLoaded) + onPreviewLoaded, (object)previewRenderer);
	}

	Material GetInstanceMaterial(DragonFamily family) {
		Material mat = dragonMaterials.GetMaterialByFamily(family);
		// Instantiating copies the family material, so per-dragon texture changes do not touch the
		// shared material asset.
		Material instanceMaterial = Instantiate(mat) as Material;


		return instanceMaterial;
	}

	void OnPreviewTextureLoaded(Texture2D texture, object unusedParam) {
		// Recovers the renderer passed as callbackParam; any other value makes this callback do
		// nothing.
		Renderer previewRenderer = unusedParam as Renderer;
		if(previewRenderer != null) {
			previewRenderer.material.SetTexture(TEXTURE_BASE, texture);
			TryShowPeview(previewRenderer);
		}

	}
	
	void OnPreviewMaskLoaded(Texture2D texture, object unusedParam) {
		Renderer previewRenderer = unusedParam as Renderer;
		if(previewRenderer != null) {
			previewRenderer.material.SetTexture(TEXTURE_MASK, texture);
			TryShowPeview(previewRenderer);
		}
	}

	void TryShowPeview(Renderer previewRenderer) {
		if(canShowPreview) {
			previewRenderer.enabled = true;
		} else {
			canShowPreview = true;
		}
	}
}

[System.Serializable]
public class DragonGeneralDataByLevel {

	[SerializeField] int dragonLevel;
	[SerializeField] DragonSpellGeneralData spellData;

	public int DragonLevel {
		get {
			return dragonLevel;
		}
	}

	public DragonSpellGeneralData SpellData {
		get {
			return spellData;
		}
	}
}

[System.Serializable]
public class DragonGeneralDataByType {

	[SerializeField] DragonType type;
	[SerializeField] List<DragonGeneralDataByLevel> stats;

	public DragonType Type {
		get {
			return type;
		}
	}

	public DragonGeneralDataByLevel GetStats(int level) {
		// List.Find returns the first match, so if two entries share a level, only the earlier one
		// is used.
		var result = stats.Find(s => s.DragonLevel == level);

		if(result == null) {
			Debug.LogWarning("Dragon general data in type: " + type + " for level: " + level + " is null");
		}

		return result;
	}
}

[System.Serializable]
public class DragonGeneralDataByTypes {

	[SerializeField] DragonType baseType;
	[SerializeField] List<DragonGeneralDataByType> types;

	public DragonType BaseType {
		get {
			return baseType;
		}
	}

	public DragonGeneralDataByType GetSettings(DragonType type) {
		// The first entry with a matching type wins when types repeat.
		var result = types.Find(t => t.Type == type);

		if(result == null) {
			Debug.LogWarning("Dragon general data in base type: " + baseType + " for type: " + type + " is null");
		}

		return result;
	}
}

[System.Serializable]
public class TextureDataByType {

	[SerializeField] DragonType type;
	[SerializeField] string textureName;

	public DragonType Type {
		get {
			return type;
		}
	}

	public string TextureName {
		get {
			return textureName;
		}
	}
}

[System.Serializable]
public class DragonGeneralDataCollection {

	[SerializeField] List<DragonGeneralDataByTypes> generalData;
	[SerializeField] List<TextureDataByType> textureData;

	public DragonGeneralDataByLevel GetGeneralData(DragonType baseType, DragonType currentType, int level, DragonSubtype subtype) {
		var dragonType = generalData.Find(f => f.BaseType == baseType);

		if(dragonType == null) {
			Debug.LogWarning("Dragon general data of " + subtype + " for base type: " + baseType + " is null");
		} else {
			// A missing current type is already warned about inside GetSettings, so this path
			// returns null without a second warning.
			var dragonSubType = dragonType.GetSettings(currentType);
			
			if(dragonSubType != null) {
				return dragonSubType.GetStats(level);
			}
		}

		return null;
	}

	public string GetTextureName(DragonType type, DragonSubtype subtype) {
		// The first entry with a matching type gives the name; with no match, a warning is logged
		// and an empty name is returned.
		var result = textureData.Find(t => t.Type == type);

		if(result == null) {
			Debug.LogWarning("Dragon texture data for " + subtype + " in type: " + type + " is null");
			return string.Empty;
		} 

		return result.TextureName;
	}
}

[System.Serializable]
public class DragonModelData {

	[SerializeField] Renderer renderer;
	[SerializeField] GameObject previewObject;
	[SerializeField] Transform centerPoint;
	[SerializeField] string flyAnimName = "Flight";
	[SerializeField] string idleAnimName = "Idle";

	/// <summary>
	/// In Unity, renderer.material returns this renderer's own material instance, so textures set
	/// through it stay on this model.
	/// </summary>
	public Material InstancedMaterial {
		get {
			return renderer.material;
		}
	}

	public string FlyAnimName {
		get {
			return flyAnimName;
		}
	}

	public string IdleAnimName {
		get {
			return idleAnimName;
		}
	}

	public Transform CenterPoint {
		get {
			return centerPoint;
		}
	}

	/// <summary>
	/// Each call creates a separate copy of previewObject.
	/// </summary>
	public GameObject InstantiatePreview() {
		return UnityEngine.Object.Instantiate(previewObject) as GameObject;
	}

	public void Show() {
		renderer.enabled = true;
	}

	public void Hide() {
		renderer.enabled = false;
	}

	public void SetInstanceMaterial(Material material) {
		renderer.material = material;
	}
}

[System.Serializable]
public class DragonPreviewData {

	[SerializeField] float upOffset;

	public float UpOffset {
		get {
			return upOffset;
		}
	}
}

[System.Serializable]
public class DragonSpellGeneralData {

	[SerializeField] int magnitude;
	[SerializeField] float cooldownInSeconds;
	[SerializeField] float durationInSeconds;

	public int Magnitude {
		get {
			return magnitude;
		}
	}

	public float CooldownInSeconds {
		get {
			return cooldownInSeconds;
		}
	}

	public float DurationInSeconds {
		get {
			return durationInSeconds;
		}
	}
}
