/*
 * Builds the list of dragons shown for breeding by turning each loaded dragon description into a
 * breeding item tagged with the selected tunnel's level. Along the way it refreshes each dragon's
 * active breeding cooldown. The current selection must be a breeding tunnel.
 */
using System.Collections.Generic;

public class BreedingDragonSelector
{
	public List<DragonBreedingItemData> DragonsData {
		// A new list is built on every read, so each caller gets its own snapshot.
		get {
			var dragonDataList = new List<DragonBreedingItemData>();
			foreach (var data in MyKingdomManagerBase.Instance.DragonInstanceDescriptions.Datas) {
				dragonDataList.Add(GetBreedingDataFromLoadingData(data));
			}
			return dragonDataList;
		}
	}

	DragonBreedingItemData GetBreedingDataFromLoadingData (DragonLoadingData dragonLoadingData) {
		var result = new DragonBreedingItemData(dragonLoadingData.CurrentType, dragonLoadingData.Subtype, dragonLoadingData.Family);
		result.dragonId = dragonLoadingData.Id;
		result.level = dragonLoadingData.Level;
		result.breedingTunnelLevel = BreedingTunnel.BasicBuildingInfo.Level;
		// Side effect: this changes the dragon's own breeding time gate, not the returned item.
		SetTimegateDuration(dragonLoadingData, dragonLoadingData.CurrentType);
		return result;
	}

	PlaceableBreedingTunnel BreedingTunnel {
		get { return MyKingdomManagerBase.Instance.SelectedElement as PlaceableBreedingTunnel; }
	}

	void SetTimegateDuration(DragonLoadingData dragonLoadingData, DragonType dragonType) {
		var timeGate = dragonLoadingData.GetTimeGate(TimeGateType.BREEDING);
		if (timeGate != null && timeGate.IsActive) {
			timeGate.Duration = (float)BreedingHelpers.CalcBreedingCooldown(dragonType, dragonLoadingData.Level);
		}
	}
}
