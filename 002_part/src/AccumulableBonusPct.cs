/*
 * Keeps a count of stacked percentage bonuses and compounds them onto integer values; removing a
 * bonus never drops the count below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AccumulableBonusPct
{
	private int bonusCounter;

	[SerializeField, Range(0, 100)] private float bonusPct = 10;
	
	
	public bool HasBonus { get { return bonusCounter > 0; } }
	
	public int AddBonus(int originalValue)
	{
		int bonus = originalValue;
		// Each step adds its own rounded share, so the bonus compounds: 100 at 10% with two stacks
		// gives 110, then 121.
		for (int i=0; i<bonusCounter; i++) {
			bonus += Mathf.RoundToInt(bonus * bonusPct / 100);
		}
		return bonus;
	}
	
	public void AddBonus()
	{
		bonusCounter++;
	}
	
	public void RemoveBonus()
	{
		if (bonusCounter == 0) {
			Debug.LogWarning("damageBonusCounter is already zero");
			return;
		}
		
		bonusCounter--;
	}

}
