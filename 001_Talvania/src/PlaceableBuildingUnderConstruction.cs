/// <summary>
/// A building of the player's town while it is being built: a scaffolding that waits on the
/// construction's time gate with a builder. When the wait ends or is skipped, the building stands
/// in its place at level 1; when it is cancelled, the build cost is given back and the scaffolding
/// goes.
/// </summary>
public abstract class PlaceableBuildingUnderConstruction : PlaceablePlacedBuilding
{
	private BasicUnderConstructionBuildingInfo UnderConstructionInfo
	{
		get { return BasicInfo as BasicUnderConstructionBuildingInfo; }
	}

	/// <summary>
	/// The subtype of the building being built.
	/// </summary>
	public override int Subtype
	{
		get { return UnderConstructionInfo.BuildingSubType; }
	}

	protected override void OnTimeGateFinished(TimeGateType timeGateType)
	{
		base.OnTimeGateFinished(timeGateType);
		FinishConstruction();
	}

	protected override void OnTimegateSkipped(TimeGateType timeGateType)
	{
		base.OnTimegateSkipped(timeGateType);
		FinishConstruction();
	}

	protected override void OnTimeGateCancelled(TimeGateType timeGateType)
	{
		BuildingData data = GlobalParams.Instance.BuildingsData.GetData(Subtype);
		int notStored;
		MyTownManager.Instance.ResourceContainers.Store(data.costResourceType, data.GetLevelData(1).UpgradeCost, out notStored);
		base.OnTimeGateCancelled(timeGateType);
		RemoveFromTown();
	}

	private void FinishConstruction()
	{
		TownManager town = TownManager.Instance;
		BuildingLoadingData data = LevelLoader.Instance.DataForMyTown.townLoadingData.CreateBuildingLoadingData(Subtype, BasicInfo.ElementID, BasicInfo.LowestTile);
		RemoveFromTown();
		TownLoader loader = new TownLoader(town.OnBuildingCreated, town.OnBuildingUnderConstructionCreated, town.OnObstacleCreated, town.OnDecorationCreated);
		loader.LoadBuilding(data);
	}

	private void RemoveFromTown()
	{
		if (IsSelected)
		{
			MyTownManager.Instance.ClearSelected(this);
		}
		TownManager.Instance.OnElementRemoved(BasicInfo);
		Destroy(gameObject);
	}
}
