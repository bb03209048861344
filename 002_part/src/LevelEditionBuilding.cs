using UnityEngine;

/// <summary>
/// A building placed by hand in a level's scene: the level edition turns it into loading data,
/// with its lowest tile found from where it stands and its size.
/// </summary>
public abstract class LevelEditionBuilding : MonoBehaviour
{
	protected abstract BuildingLoadingData BuildingData { get; }

	public BuildingLoadingData GetLoadingData()
	{
		BuildingLoadingData data = BuildingData;
		// The lowest tile is recomputed from the current position on each call rather than taken
		// from the serialized data.
		int size = TownManager.Instance.OriginalBuidings.GetBuildingSize(data.SubtypeAsInt);
		data.lowestTile = SceneElementUtils.GetElementLowestTile(transform.position, size);
		return data;
	}
}
