/*
 * Resource producer that adds boosting and collection tracking to the base producer. The boost
 * cost comes from the level data, while the boost duration and multiplier come from per-subtype
 * global data. Each frame it checks the boost state and shows a particle effect only while the
 * building is boosting and not being upgraded.
 */
using UnityEngine;

public class DragonPlaceableResourceProducer : PlaceableResourceProducer
{
	[SerializeField]
	ParticleSystem boostParticle;
	[SerializeField]
	BuildingSubtype subtype;
	public override int Subtype { get { return (int)subtype; } }

	ResourceProducerBuildingLoadingData LoadingData {
		get { return (ResourceProducerBuildingLoadingData)BasicInfo.LoadingData; }
	}

	ResourceProducerLevelData LevelData {
		get { return BasicBuildingInfo.LevelData as ResourceProducerLevelData; }
	}

	BoostableBuildingExtraData BoostableBuildingSubtypeData {
		get { return GlobalParams.Instance.BuildingsData.GetData(Subtype).boostableBuildingExtraData; }
	}

	TrackerForResources tracker;

	public override string BoostPopUpDescLocalizationKey { get { return "RESOURCE_PRODUCTION_MSG_BOOST_DESC"; } }

	public override ResourceAmountList GetStoredResourceAmountList(BuildingLoadingData data)
	{
		return (data as ResourceBuildingLoadingData).StoredResources;
	}

	protected override TimeGate BoostingTimeGate {
		get {
			// A boost time gate is returned only while the boost is active; otherwise the result
			// is null.
			return LoadingData.boost.isActive ? LoadingData.boost.timeGate : null;
		}
	}

	protected override int BoostCost {
		get {
			return LevelData.BoostCost; 
		}
	}

	protected override int BoostDuration {
		get {
			return BoostableBuildingSubtypeData.boostDuration;
		}
	}

	protected override int BoostMultiplier {
		get {
			return BoostableBuildingSubtypeData.boostMultiplier;
		}
	}

	protected override void OnCollected(int storedAmount, bool createTransaction)
	{
		base.OnCollected(storedAmount, createTransaction);
		TraceResourceCollected(storedAmount);
	}

	public override void OnLoaded (ElementLoadingData data)
	{
		base.OnLoaded (data);
		// Reparenting attaches the particles to the normal model so they move with it.
		boostParticle.transform.parent = BasicInfo.NormalModel.transform;
	}

	protected override void Update()
	{
		base.Update();
		ValidateBoost();
	}

	void ValidateBoost()
	{
		if (IsBoosting && !IsUpgradeActive)
		{
			ShowBoostParticles();
		}
		else
		{
			HideBoostParticles();
		}
	}

	#region Particles
	void ShowBoostParticles()
	{
		// The isPlaying guards stop the per-frame calls from restarting or re-stopping the effect
		// on every frame.
		if (!boostParticle.isPlaying)
		{
			boostParticle.Play();
		}
	}

	void HideBoostParticles()
	{
		if (boostParticle.isPlaying)
		{
			boostParticle.Stop ();
		}
	}
	#endregion

	void TraceResourceCollected(int storedAmount)
	{
		var resourceType = (ResourceType) ProducedResourceType;
		// A new tracker is created for each collection and reports the resource type name with the
		// collected amount.
		tracker = new TrackerForResources(Locator.TrackingAPI);
		tracker.Collected(resourceType.ToString(), storedAmount);
	}
}
