using UnityEngine;

/// <summary>
/// The advantage that the player's rider gives, by the rider's family: a fire rider makes the
/// firebreath stronger, a water rider makes spells cool down faster, an earth rider gives the
/// dragons more hit points and an air rider makes the troops hit harder. Each change multiplies the
/// value by the operator's multiplier. Loaded from the RiderPerks asset in Resources.
/// </summary>
public class RiderPerks : ScriptableObject
{
	public const string ASSET_NAME = "RiderPerks";

	[SerializeField]
	private PerksOperators operators = new PerksOperators();

	private static RiderPerks instance;

	public static RiderPerks Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(ASSET_NAME) as RiderPerks;
			}
			return instance;
		}
	}

	private DragonFamily RiderFamily
	{
		get { return DragonGlobalParams.Instance.RiderFamily; }
	}

	public int ApplyFirebreathDamageChange(int damage)
	{
		if (RiderFamily == DragonFamily.Fire)
		{
			return Mathf.RoundToInt(damage * operators.FirebreathDamageMultiplier);
		}
		return damage;
	}

	public float ApplySpellCooldownTimeChange(float cooldown)
	{
		if (RiderFamily == DragonFamily.Water)
		{
			return cooldown * operators.DragonSpellCooldownMultiplier;
		}
		return cooldown;
	}

	public int ApplyDragonMaxHitPointsChange(int maxHitPoints)
	{
		if (RiderFamily == DragonFamily.Earth)
		{
			return Mathf.RoundToInt(maxHitPoints * operators.DragonHitpointsMultiplier);
		}
		return maxHitPoints;
	}

	public int ApplyTroopDamageChange(int damage)
	{
		if (RiderFamily == DragonFamily.Air)
		{
			return Mathf.RoundToInt(damage * operators.TroopDamageMultiplier);
		}
		return damage;
	}
}
