/*
 * Keeps the selected raid dragon alive each frame: once its rounded-up health percentage drops to
 * minHealthPct or below, the dragon is healed back toward maxHealthPct.
 */
using UnityEngine;

public class DragonAlive : MonoBehaviour 
{
	[SerializeField] private int minHealthPct = 50;

	[SerializeField] private int maxHealthPct = 100;

	private DragonAtEnemyKingdom SelectDragon {
		get {
			return EnemyKingdomManager.Instance.SelectedDragon;
		}
	}

	void Update(){
		if (EnemyKingdomManager.Instance != null && SelectDragon != null) {
			int healthpct = Mathf.CeilToInt (SelectDragon.HealthPct);
			// With the defaults, a HealthPct of 49.2 ceils to 50, which is at the threshold, so
			// 100 - 50 = 50 is passed to RecoverHealthPct.
			if (healthpct <= minHealthPct)
				SelectDragon.RecoverHealthPct (maxHealthPct - healthpct);
		}
	}
}
