/// <summary>
/// What the shop shows for one shield: its cost, how long it protects the town, and the cooldown
/// before it can be bought again.
/// </summary>
public class ShopDataForShield
{
	public int shieldID;
	public ResourceAmount cost;
	public TimeGate timeGate;
	public float cooldownDuration;
	public float shieldDuration;
}
