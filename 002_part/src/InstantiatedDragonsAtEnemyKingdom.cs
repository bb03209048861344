/*
 * Tracks the dragons created at the enemy kingdom and the rider. LoadAndInstantiateRider must run
 * before OnDragonCreated. OnDragonCreated registers each dragon once and puts the rider on the
 * first ridable one while the rider isn't riding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InstantiatedDragonsAtEnemyKingdom
{
	private List<DragonAtEnemyKingdom> instantiatedDragons = new List<DragonAtEnemyKingdom>();
	
	private List<DragonAtEnemyKingdom> RidableDragons
	{
		get
		{
			List<DragonAtEnemyKingdom> instantiatedFromData = instantiatedDragons;
			return instantiatedFromData.FindAll(d => d.CanBeRidden);
		}
	}

	public void LoadAndInstantiateRider()
	{
		RiderInstance = new RiderLoader().LoadAndInstantiateRider();
	}
	
	public Rider RiderInstance { get; private set; }
	
	public bool CanChangeRiddenDragon {
		get { return RidableDragons.Count > 1; }
	}	
	
	public void OnDragonCreated(DragonAtEnemyKingdom dragon)
	{
		if (!instantiatedDragons.Contains(dragon)) {
			instantiatedDragons.Add(dragon);
			if (!RiderInstance.IsRiding && dragon.CanBeRidden) {
				RiderInstance.StartRiding(dragon);
			}
		}
	}

	public DragonAtEnemyKingdom GetNextDragonToRide(string currentDragonId)
	{
		List<DragonAtEnemyKingdom> dragons = RidableDragons;
		if (dragons.Count > 1) {
			// Cycles through ridable dragons in creation order: with three, index 2 wraps to 0. An
			// unknown ID gives -1, so the first dragon is returned.
			int currentIndex = dragons.FindIndex(d => d.ID == currentDragonId);
			int nextIndex = (currentIndex + 1) % dragons.Count;
			return dragons[nextIndex];
		}
		return null;
	}
	
	public List<DragonAtEnemyKingdom> GetDragonsInArea(Vector3 center, int radiusInTiles)
	{
		float radius = TownManager.Instance.ConvertTilesToWorldUnits(radiusInTiles);
		
		// Comparing squared distances avoids a square root; the comparison is strict, so a dragon
		// exactly on the radius is excluded.
		return instantiatedDragons.FindAll(d => Vector3.SqrMagnitude(d.Position - center) < radius * radius);
	}
	
	public List<IDragonForResultsUI> GetDragonsForUI()
	{
		return instantiatedDragons.ConvertAll<IDragonForResultsUI>(d => d);
	}
}
