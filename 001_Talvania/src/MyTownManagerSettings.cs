/// <summary>
/// Inspector-set values of the player's own town (its transactions are reported); the town scene's
/// counterpart of EnemyTownManagerSettings.
/// </summary>
public class MyTownManagerSettings : TownSettings
{
}
