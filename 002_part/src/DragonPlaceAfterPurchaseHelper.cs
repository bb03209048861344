/*
 * Extends the post-purchase placement helper in two ways: the boost building is free for players
 * who bought the gnome package, and defensive buildings get a range circle while they are placed.
 * The circle is created in Initialize, moved every frame in Update and removed in Destroy.
 */
using UnityEngine;

public class DragonPlaceAfterPurchaseHelper : PlaceAfterPurchaseHelper 
{
	#region Public Methods

	[SerializeField]
	BuildingSubtype[] buildingCanPurchaseAgain;

	[SerializeField]
	UIDefenseRadius radiusPrefab;
	UIDefenseRadius radius;

	public override ResourceAmount BuildCost {
		get { 
			// Only the boost subtype becomes free, and only when the session shows the gnome
			// package as purchased; every other case keeps the base cost.
			if (buildingSubType == (int)BuildingSubtype.Boost && IsGnomoFree){
				return new ResourceAmount (0, 0);
			}
			return base.BuildCost;
		}
	}

	string GnomePackageName {
		get {
			HudMyKingdom hud = (HudMyKingdom)Locator.UIForMyTown.Hud;
			UISpecialPackageGnomeButton gnomeButton = hud.GnomeButton;
			return gnomeButton.PackageName;
		}
	}

	bool IsGnomoFree {
		get {
			// Without session information, the gnome package counts as not purchased.
			if (DragonSessionInformation.Instance != null) {
				return DragonSessionInformation.Instance.HasPurchasedPackage(GnomePackageName);
			}
			return false;
		}
	}

	protected override void Awake () {
		// The inspector list is copied into the base set before base.Awake runs.
		foreach(BuildingSubtype subtype in buildingCanPurchaseAgain){
			BuildingCanPurchaseAgain.Add((int)subtype);
		}
		base.Awake();
	}

	public override void Initialize(int buildingSubType) {
		base.Initialize(buildingSubType);
        BuildingType buildingType 
			= TownManager.Instance.OriginalBuidings.GetBuildingTypeBySubtype(buildingSubType);
		if (buildingType == BuildingType.Defensive) {
			radius = Instantiate (radiusPrefab) as UIDefenseRadius;
			radius.transform.parent = transform;
			var effectRadiusInTiles 
				= TownManager.Instance.OriginalBuidings.GetDefensiveBuildingRangeInTiles(buildingSubType, level: 1);
			radius.Setup(transform.localPosition, effectRadiusInTiles);
			radius.Show ();
		}
	}

	protected override void Update () {
		base.Update();
        if (radius != null) {
            radius.Move(transform.position);
        }
	}

	protected override void Destroy() {
		base.Destroy ();
		 
		if (radius != null) {
			radius.Hide(false);
            Destroy(radius);
        }

	}
	#endregion
}
