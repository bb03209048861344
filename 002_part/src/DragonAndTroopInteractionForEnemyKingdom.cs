/*
 * Binds the shared dragon and troop interaction, typed on AttackableElement, to the enemy kingdom
 * troop interface. The two explicit interface methods forward troop added and removed events, with
 * the list of other troops, unchanged to the base class handlers.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DragonAndTroopInteractionForEnemyKingdom : DragonAndTroopInteractionBase<AttackableElement>, ITroopInteractionForEnemyKingdom
{
	public DragonAndTroopInteractionForEnemyKingdom(DragonFamily dragonFamily, TroopSubtype troopSubtype) : base(dragonFamily, troopSubtype)
	{
	}

	void ITroopInteractionForEnemyKingdom.OnTroopAdded(AttackableElement addedTroop, List<AttackableElement> otherTroops)
	{
		OnTroopAdded(addedTroop, otherTroops);
	}

	void ITroopInteractionForEnemyKingdom.OnTroopRemoved(AttackableElement removedTroop, List<AttackableElement> otherTroops)
	{
		OnTroopRemoved(removedTroop, otherTroops);
	}
}
