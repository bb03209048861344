/*
 * Holds the fuse-material selection for evolving one dragon. Initialize snapshots the player's
 * dragons, and SelectDragon and UnselectDragon maintain the selection and raise events. TryEvolve
 * validates the selection through DragonDenValidations, which may show an alert, and then asks the
 * kingdom to evolve the dragon using the selected ids. Clear resets the selection and the
 * snapshot, so Initialize must run again before GetAvailableDragonsByType is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonEvolution{
	List<DragonLoadingData> selectedDragons = new List<DragonLoadingData>();
	List<IDragonLoadingData> userDragons;

	public Action<IDragonLoadingData> DragonSelected, DragonUnselected;

	List<DragonLoadingData> DragonLoadingDatas { get { return MyKingdomManagerBase.Instance.DragonInstanceDescriptions.Datas; } }

	public List<IDragonLoadingData> SelectedDragons { get { return selectedDragons.ConvertAll(c=> (IDragonLoadingData)c); } }
	string[] SelectedDragonsIds { 
		get{
			string[] data = new string[selectedDragons.Count];
			for(int i = 0; i < selectedDragons.Count; i++){
				data[i] = selectedDragons[i].Id;
			}
			return data;
		}
	}

	public List<IDragonLoadingData> GetAvailableDragonsByType(IDragonLoadingData dragonData){
		// Returns every owned dragon of the same current type except the dragon itself, taken from
		// the snapshot made in Initialize.
		return userDragons.FindAll(f=> f.CurrentType == dragonData.CurrentType && f.Id != dragonData.Id);
	}

	public void Initialize(){
		userDragons = DragonLoadingDatas.ConvertAll(c=> (IDragonLoadingData)c);
	}

	// CONTROLLER

	public void SelectDragon(DragonLoadingData dragonData){
		// Duplicates are checked by reference, so the same data is never added twice and
		// DragonSelected is not raised again.
		if(!selectedDragons.Contains(dragonData)){
			selectedDragons.Add(dragonData);
			if(DragonSelected != null){
				DragonSelected(dragonData);
			}
		}
	}

	/// <summary>
	/// DragonUnselected is raised even when the dragon was not in the selection.
	/// </summary>
	public void UnselectDragon(DragonLoadingData dragonData){
		selectedDragons.Remove(dragonData);
		if(DragonUnselected != null){
			DragonUnselected(dragonData);
		}
	}

	public void TryEvolve(IDragonLoadingData dragonData, Action Success, Action Failed){
		if(CanEvolve(dragonData)){
			// Success runs as soon as the kingdom call returns.
			Evolve(Success, dragonData.Id);
		}else{
			if(Failed != null){
				Failed();
			}
		}
	}

	// MODEL
	void Evolve(Action Success, string dragonId){
		MyKingdomManagerBase.Instance.EvolveDragon(dragonId, SelectedDragonsIds);
		if(Success != null){
			Success();
		}
	}

	bool CanEvolve(IDragonLoadingData dragonData){
		DragonDenValidations validations = new DragonDenValidations();
		return validations.ValidateEvolveConditions(dragonData, SelectedDragons) == Availability.OK;
	}

	/// <summary>
	/// Duplicates are checked by Id here. The cap is the number of fuse materials the dragon's
	/// current type requires, so with a cap of 3 and 3 dragons already selected this returns false.
	/// </summary>
	public bool CanSelectDragon(IDragonLoadingData dragonData){
		bool selected = selectedDragons.Find(x=>x.Id == dragonData.Id) != null;
		int max = DragonSharedConstants.GetNumberOfFuseMaterialsRequiredToEvolve(dragonData.CurrentType);
		return !selected && (selectedDragons.Count < max);
	}

	public void Clear(){
		selectedDragons.Clear();
		userDragons = null;
	}
}
