/*
 * Keeps a scene-wide singleton that indexes template objects already placed in the scene and hands
 * out fresh clones of them on request. Initiate scans the scene and fills three lookups:
 * scaffolding and destroyed-building templates keyed by their size in tile columns, and fill
 * effects keyed by resource type. The Get methods clone from these lookups, so Initiate must run
 * first; until it does, every request logs a warning and returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CommonLevelAssetManager : MonoBehaviour
{
	private Dictionary<int, Scaffolding> scaffolds = new Dictionary<int, Scaffolding>();
	private Dictionary<int, DestroyedBuilding> destroyedBuildings = new Dictionary<int, DestroyedBuilding>();
	private Dictionary<int, ResourceContainerFillEffect> resourceContainerFillEffects = new Dictionary<int, ResourceContainerFillEffect>();


	public static CommonLevelAssetManager Instance { get; private set; }


	private void Awake()
	{
		// Only the first manager to awake becomes Instance; later ones leave the existing
		// reference in place.
		if (Instance == null)
			Instance = this;
	}

	private void OnDestroy()
	{
		// Clears Instance only if this object is the registered one, so destroying a later
		// duplicate leaves the singleton intact.
		if (Instance == this)
			Instance = null;
	}

	public virtual void Initiate()
	{
		InitializeScaffolding();
		InitializeDestroyedBuildings();
		InitializeResourceContainerFillEffects();
	}

	private void InitializeScaffolding()
	{
		Scaffolding[] existingScaffolds = FindObjectsOfType(typeof(Scaffolding)) as Scaffolding[];

		// When two templates share a size, the one enumerated later overwrites the earlier, so
		// only one template per key is kept.
		foreach (Scaffolding s in existingScaffolds)
			scaffolds[s.Size] = s;
	}

	private void InitializeDestroyedBuildings()
	{
		DestroyedBuilding[] existingDestroyedBuildings = FindObjectsOfType(typeof(DestroyedBuilding)) as DestroyedBuilding[];

		foreach (DestroyedBuilding d in existingDestroyedBuildings)
			destroyedBuildings[d.Size] = d;
	}

	private void InitializeResourceContainerFillEffects()
	{
		ResourceContainerFillEffect[] existingEffects = FindObjectsOfType(typeof(ResourceContainerFillEffect)) as ResourceContainerFillEffect[];

		foreach (ResourceContainerFillEffect effect in existingEffects)
			resourceContainerFillEffects[effect.ResourceType] = effect;
	}

	public Scaffolding GetNewScaffoldingInstance(int sizeInTileColumns)
	{
		Scaffolding result;
		// On a miss, TryGetValue leaves result null, so the caller receives null after the warning
		// and must check for it.
		if (scaffolds.TryGetValue(sizeInTileColumns, out result))
			result = Instantiate(result) as Scaffolding;
		else
			Debug.LogWarning("Missing scaffolding of size " + sizeInTileColumns + " in scene.", this);

		return result;
	}

	public DestroyedBuilding GetNewDestroyedBuildingInstance(int sizeInTileColumns)
	{
		DestroyedBuilding result;
		if (destroyedBuildings.TryGetValue(sizeInTileColumns, out result))
			result = Instantiate(result) as DestroyedBuilding;
		else
			Debug.LogWarning("Missing DestroyedBuilding of size " + sizeInTileColumns + " in scene.", this);

		return result;
	}

	public ResourceContainerFillEffect GetNewResourceContainerFillEffectInstance(int resourceType)
	{
		ResourceContainerFillEffect result;
		if (resourceContainerFillEffects.TryGetValue(resourceType, out result))
			result = Instantiate(result) as ResourceContainerFillEffect;
		else
			Debug.LogWarning("Missing ResourceContainerFillEffect of type " + resourceType + " in scene.", this);

		return result;
	}
}
