/*
 * Spell whose effect lasts SpellDuration: when the effect starts, it schedules the replay record
 * for the end of that duration. It pools three copies of the status particle prefab, whatever the
 * troop count.
 */
using UnityEngine;
using System;

public class DragonStatusProducerSpell : DragonSpell {

    [SerializeField] ParticleSystem statusReceiverParticlePrefab;

	protected ParticleSystem StatusReceiverParticlePrefab { get { return statusReceiverParticlePrefab; } }

	protected virtual float SpellDuration { get { return ParentDragon.SpellData.DurationInSeconds; } }

	protected override void StartEffect () {
		base.StartEffect ();
		Invoke (Helpers.NameOf (new Action (RecordSkillActivated)), SpellDuration);
	}

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        TownManager.Instance.ResourcePool.AddResource(statusReceiverParticlePrefab, 3);
    }
}
