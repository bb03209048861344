/*
 * Shows boost particles on a replay booster building: they are attached on load, visible only
 * while it is not disabled, and released on death.
 */
using UnityEngine;

public class BoosterBuildingForReplay : DefenseBuildingForReplay
{
	[SerializeField]
	private BoosterBuildingParticles boostParticles;

	[SerializeField]
	private BuildingSubtype subtype;

	public override int Subtype
	{
		get
		{
			return (int)subtype;
		}
	}

	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		boostParticles.SetBoostParticle(base.transform);
	}

	protected override void Update()
	{
		base.Update();
		// Runs after base.Update recomputes IsDisable, so the particles hide during a disable
		// timer and return when it expires.
		boostParticles.SetActiveParticles(!IsDisable);
	}

	protected override void OnDead()
	{
		base.OnDead();
		boostParticles.FreeBoostParticle();
	}
}
