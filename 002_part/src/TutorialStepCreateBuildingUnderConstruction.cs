using UnityEngine;

/// <summary>
/// Ends once a building of buildingSubtype is under construction in the kingdom, as it is when
/// the player has placed the building bought.
/// </summary>
public class TutorialStepCreateBuildingUnderConstruction : TutorialStepWithDelayAtEnd
{
	[SerializeField]
	private BuildingSubtype buildingSubtype;

	public override void StartStep(System.Action EndCallback)
	{
		base.StartStep(EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update()
	{
		if (isActive && IsBuildingUnderConstruction())
		{
			EndStep();
			isActive = false;
		}
	}

	private bool IsBuildingUnderConstruction()
	{
		foreach (BasicElementInfo info in TownManager.Instance.AllElements)
		{
			BasicUnderConstructionBuildingInfo building = info as BasicUnderConstructionBuildingInfo;
			if (building != null && building.BuildingSubType == (int)buildingSubtype)
			{
				return true;
			}
		}
		return false;
	}
}
