using System.Collections.Generic;

/// <summary>
/// This class is agnostic.  It does not work with raid or defense.
/// Another class like EnemyUnitsPortraitUpdater will use this manager class.
/// </summary>
[System.Serializable]
public class SpawnableUnitsManager 
{
		#region Fields

		private List<SpawnableUnitInfo>	availableUnitsInfo	 = new List<SpawnableUnitInfo>();

		#endregion

		/// <summary>
		/// This only gets populated with my available units - not with all the 
		/// units in this enemy town.
		/// </summary>
		public List<SpawnableUnitInfo> AvailableUnitsInfo {
				get { return availableUnitsInfo; }
		}

		public bool AreThereMoreAttackerTroopsAvailable {
				get {
						foreach (SpawnableUnitInfo currentInfo in AvailableUnitsInfo) {
								if (currentInfo.CanSpawnMoreUnits && currentInfo.TroopAbilityType == TroopAbilityType.Attacker) {
										return true;
								}
						}

						// Also false when the list is empty.
						return false;
				}
		}

		public bool AreThereMoreAttackerConsumableUnitsAvailable {
				get {
						foreach (SpawnableUnitInfo currentInfo in AvailableUnitsInfo) {
								// Same test as AreThereMoreAttackerTroopsAvailable plus
								// IsConsumable, so this can be true only when that one is.
								if (currentInfo.CanSpawnMoreUnits && currentInfo.TroopAbilityType == TroopAbilityType.Attacker && currentInfo.IsConsumable) {
										return true;
								}
						}
						
						return false;
				}
		}

		/// <summary>
		/// Returns the consumable units this manager is aware of (not all the units in the current enemy town) that have been
		/// used in some way.
		/// </summary>
		/// <value>The units consumed.</value>
		public List<SpawnableUnitInfo> ConsumableUnitsUsed {
				get {
						List<SpawnableUnitInfo> consumedUnits = new List<SpawnableUnitInfo>();

						foreach (SpawnableUnitInfo currentUnitInfo in AvailableUnitsInfo) {
								// Counts a unit only when it was used and has loading data marked
								// consumable; units with null LoadingData are never reported, even
								// if used.
								if (currentUnitInfo.WasUsed && currentUnitInfo.LoadingData != null && currentUnitInfo.LoadingData.IsConsumableUnit) {
										consumedUnits.Add(currentUnitInfo);
								}
						}

						return consumedUnits;
				}
		}

		#region Public Methods

		public override string ToString ()
		{
				string unitNames = string.Empty;
				foreach (SpawnableUnitInfo currentInfo in AvailableUnitsInfo) {
						// Every name is followed by a comma, so two units give "A,B," with a
						// trailing comma; an empty list gives an empty name part.
						unitNames = unitNames + currentInfo.Subtype + ",";
				}
				
				return string.Format ("[EnemyTownUnitsInfoManager: AvailableUnitsInfo={0}]", unitNames );
		}

		public void SetUp(List<SpawnableUnitInfo> units) 
		{
				// Replaces rather than merges: the previous list is always cleared first, and the
				// caller's list is copied element by element, so later changes to it do not reach
				// this manager.
				AvailableUnitsInfo.Clear();
				AvailableUnitsInfo.AddRange(units);
		}

		/// <summary>
		/// Returns only the units which have loading data.  It currently does not care if the unit is unlocked or not,
		/// therefore if your units have loading data but are still locked a portrait will be displayed for them.
		/// </summary>
		/// <returns>The available units.</returns>
		/// <param name="searchForConsumableUnits">If set to <c>true</c> search for consumable units.</param>
		public List<SpawnableUnitInfo> FilterAvailableUnits(bool searchForConsumableUnits) 
		{
				List<SpawnableUnitInfo> filteredUnits = new List<SpawnableUnitInfo>();
				foreach (SpawnableUnitInfo currentUnitInfo in AvailableUnitsInfo) {
						// Units without loading data fall into neither result, so calls with true
						// and false together can return fewer units than AvailableUnitsInfo holds.
						if (currentUnitInfo.LoadingData != null && currentUnitInfo.LoadingData.IsConsumableUnit == searchForConsumableUnits) {
								filteredUnits.Add(currentUnitInfo);
						}
				}
				return filteredUnits;
		}
		#endregion
}
