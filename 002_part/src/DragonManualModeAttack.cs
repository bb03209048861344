/*
 * Chooses targets for a dragon in manual mode, either automatically inside a sphere ahead of the
 * dragon or from a player's tap. Both paths use a selection center pushed forward from the
 * dragon's floor position, so the sphere's far edge lands at MaxAttackDistance. A tapped target
 * must lie inside the tap sphere, widened by the target's own footprint, and beyond a minimum
 * distance from the dragon. Walls are never selected. IsCurrentTargetValid repeats the tap-range
 * test on every read, so a target that falls out of range becomes invalid.
 */
using UnityEngine;

[System.Serializable]
public class DragonManualModeAttack : DragonAttackModeBase
{
	[SerializeField] DragonManualModeAttackSettings settings;

	Vector3 ParentPositionInFloor { get { return new Vector3 (Parent.Position.x, 0, Parent.Position.z); } }

	public override bool IsCurrentTargetValid { get { return base.IsCurrentTargetValid && IsTargetInRangeForTap (CurrentTarget); } }


	protected override void UpdateAutomaticTarget () {
		int radiusInTiles = settings.RadiusOfRangeSphereInTiles;
		AttackableElement target = GetBestTarget (GetTargetSelectionCenter (radiusInTiles), radiusInTiles);
		// A wall returned as the best target resets the target instead of being selected.
		if (target != null && !IsWall (target)) 
			SetTarget (target, false);
		else
			ResetTarget ();
	}

	public void TrySelectTargetManually (out bool wasInputConsumed) {
		wasInputConsumed = false;
        Vector3 tapPosition;
        bool wasTapped = BuilderInputManager.Instance.ReleasedGameplayTapThisFrame(out tapPosition);
		if (wasTapped) {
            int onlyCollidesWithPlacedElements = LayerMask.GetMask(Faction.HUMAN.ToString());
            RaycastHit hit;
            bool hitSomething = CameraManager.SphereCastFromScreenPoint(tapPosition, out hit, onlyCollidesWithPlacedElements);
			// Input counts as consumed whenever the cast hits, even if the hit element is then
			// rejected as a wall or as out of range.
			if (hitSomething) {
				wasInputConsumed = true;
				OnElementTapped (hit.collider);
			}
		}
	}

	void OnElementTapped (Collider collider) {
		AttackableElement element = AttackableElement.GetFromCollider (collider);
		if (element != null && !IsWall (element)) {
			if (IsTargetInRangeForTap (element)) {
				SetTarget (element, true);
			} else {
				Locator.UIForEnemyTown.AlertMessageManager.Show (AlertMessageType.TARGET_IS_OUT_OF_RANGE);
            }
        }
    }

    public void DrawTargetSelectionRadiusGizmo () {
		if (hasManuallySelectedTarget) {
			DrawRangeGizmo (settings.RadiusOfRangeSphereForTapInTiles);

			Gizmos.color = Color.magenta;
			// The magenta sphere shows the minimum distance a tapped target must keep from the
			// dragon.
			Gizmos.DrawWireSphere (ParentPositionInFloor, settings.MinAttackDistanceForTap);
        } else {
			DrawRangeGizmo (settings.RadiusOfRangeSphereInTiles);
        }
    }

	void DrawRangeGizmo (int radiusInTiles) {
		float radiusInWorldUnits = TownManager.Instance.ConvertTilesToWorldUnits (radiusInTiles);
		Vector3 center = GetTargetSelectionCenter (radiusInTiles);
		center.y = 0.1f; //se coloca al ras del suelo
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (center, radiusInWorldUnits);
	}

	bool IsTargetInRangeForTap(AttackableElement target) {
		return this != null && IsTargetInsideTapRange (target) && IsTargetFartherThanMinTapAttackDistance (target);
	}

	bool IsTargetInsideTapRange(AttackableElement target) {
		Vector3 tapRangeCenter = GetTargetSelectionCenter (settings.RadiusOfRangeSphereForTapInTiles);
		float targetDistance = (tapRangeCenter - target.Position).sqrMagnitude;
		// The target must be an AttackablePlacedElement, because its size in tiles widens the
		// accepted range.
		int targetSize = (target as AttackablePlacedElement).BasicAttackableInfo.Size;
		// If one tile converts to one world unit, a size-3 target adds 3*0.5-0.5 = 1 unit, so a
		// 5-tile tap radius accepts squared distances below 36.
		float targetRadiusInWorldUnits = TownManager.Instance.ConvertTilesToWorldUnits (targetSize) * 0.5f - 0.5f;
		float tapRangeRadiusInWorldUnits = TownManager.Instance.ConvertTilesToWorldUnits
			(settings.RadiusOfRangeSphereForTapInTiles) + targetRadiusInWorldUnits;
		return targetDistance < tapRangeRadiusInWorldUnits * tapRangeRadiusInWorldUnits;
	}

	bool IsTargetFartherThanMinTapAttackDistance(AttackableElement target) {
		float targetDistance = (ParentPositionInFloor - target.Position).sqrMagnitude;
		float minAttackDistance = settings.MinAttackDistanceForTap;
		return targetDistance > minAttackDistance * minAttackDistance;
	}

	Vector3 GetTargetSelectionCenter(int rangeRadiusInTiles) {
		float radiusInWorldUnits = TownManager.Instance.ConvertTilesToWorldUnits (rangeRadiusInTiles);
		// At one unit per tile, a radius of 3 tiles and MaxAttackDistance 27 give an offset of 24,
		// so the sphere covers 21 to 27 units ahead.
		float offsetDistance = settings.MaxAttackDistance - radiusInWorldUnits;
		return ParentPositionInFloor + Parent.Forward * offsetDistance;
	}
}
